/*
 * Tints the label blue on mouse release, then opens a web address a tenth of a second later.
 */
using UnityEngine;



public class Rate : MonoBehaviour {

	

	public GUIText RateGameText;

	

	public GameObject ConfirmationBar;

	


void OnMouseUp () {

	

	RateGameText.guiText.color = Color.blue;

	



	Invoke("RateGameBTN", .1f);

	

	}

	


void  RateGameBTN (){

	

	Application.OpenURL("www.google.com");

	

	}

}
