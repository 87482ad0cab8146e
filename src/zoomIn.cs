/*
 * Toggles a sniper scope view from touches on two on-screen GUI textures or from the Z and X keys.
 * Update first shows or hides those textures by the shared WtsMissionHidden flag, then handles
 * each touch, then polls the keys. Zooming in plays BreathZoom, steps the field of view toward the
 * zoom value, shows SniperScreen, hides GunBody and makes cam2 current. Zooming out reverses this,
 * returns to cam1 and plays Breathing. The static flags carry the zoom state to and from other
 * scripts, and Awake resets them on each load because static values outlive a scene.
 */
using System;
using UnityEngine;

[Serializable]
public class zoomIn : MonoBehaviour
{
	[NonSerialized]
	public static bool WtsMissionHidden;
	[NonSerialized]
	public static bool Zoomed;
	public GameObject SniperAndHands;
	public Camera CurrentCam;
	public Camera cam1;
	public Camera cam2;
	[NonSerialized]
	public static bool ShowNumbers = true;
	[NonSerialized]
	public static bool Zooming = true;
	private int zoom;
	private int normal;
	private float smoothIn;
	private float smoothOut;
	public GameObject SniperScreen;
	public GameObject GunBody;
	public GUITexture ZoomInTex;
	public GUITexture ZoomOutTex;
	[NonSerialized]
	public static int MeqdarZoom;

	public zoomIn()
	{
		// These are field-of-view targets in degrees: 10 when zoomed and 60 normally. The smooth
		// values scale Time.deltaTime into the Lerp fraction.
		zoom = 10;
		normal = 60;
		smoothIn = 37;
		smoothOut = 40;
	}

	public virtual void Awake()
	{
		ShowNumbers = true;
		MeqdarZoom = 0;
		Zoomed = false;
		Zooming = true;
		WtsMissionHidden = false;
		GunBody.SetActive(true);
		cam1.enabled = false;
		cam2.enabled = false;
	}

	public virtual void Update()
	{
		HideAndShowZoomTex();
		for (int i = 0; i < Input.touches.Length; i++)
		{
			var touch = Input.touches[i];
			// Zooming in needs both WtsMissionHidden and Zooming, while the zoom-out check below
			// needs only Zooming.
			if (WtsMissionHidden && Zooming && ZoomInTex.HitTest(touch.position))
			{
				MeqdarZoom = 1;
				Zoomed = true;
				animation.Play("BreathZoom");
				// Time.deltaTime * smoothIn is large (0.02 * 37 = 0.74), so one Lerp moves most of
				// the way to the zoom FOV; this runs once per touch, not per frame, so the FOV is
				// never fully reached.
				CurrentCam.fieldOfView = Mathf.Lerp(CurrentCam.fieldOfView, zoom, Time.deltaTime * smoothIn);
				SniperScreen.SetActive(true);
				CurrentCam.enabled = false;
				cam1.enabled = false;
				cam2.enabled = true;
				CurrentCam = cam2;
				GunBody.SetActive(false);
			}
			if (Zooming && ZoomOutTex.HitTest(touch.position))
			{
				MeqdarZoom = 0;
				CurrentCam.fieldOfView = Mathf.Lerp(CurrentCam.fieldOfView, normal, Time.deltaTime * smoothOut);
				if (MeqdarZoom == 0)
				{
					Zoomed = false;
					animation.Stop("BreathZoom");
					animation.Play("Breathing");
					SniperScreen.SetActive(false);
					CurrentCam.enabled = true;
					cam2.enabled = false;
					CurrentCam = cam1;
					GunBody.SetActive(true);
				}
			}
		}
		ComputerControlZooming();
	}

	public virtual void ComputerControlZooming()
	{
		if (WtsMissionHidden && Zooming && Input.GetKey("z"))
		{
			MeqdarZoom = 1;
			Zoomed = true;
			animation.Play("BreathZoom");
			SniperScreen.SetActive(true);
			CurrentCam.enabled = false;
			cam1.enabled = false;
			cam2.enabled = true;
			CurrentCam = cam2;
			// Here the FOV step is applied to cam2 after the switch, while the touch path steps
			// the camera that was current before it.
			CurrentCam.fieldOfView = Mathf.Lerp(CurrentCam.fieldOfView, zoom, Time.deltaTime * smoothIn);
			GunBody.SetActive(false);
		}
		if (Input.GetKey("x"))
		{
			if (Zooming)
			{
				MeqdarZoom = 0;
				CurrentCam.fieldOfView = Mathf.Lerp(CurrentCam.fieldOfView, normal, Time.deltaTime * smoothOut);
				if (MeqdarZoom == 0)
				{
					Zoomed = false;
					animation.Stop("BreathZoom");
					animation.Play("Breathing");
					SniperScreen.SetActive(false);
					CurrentCam.enabled = true;
					cam2.enabled = false;
					CurrentCam = cam1;
					GunBody.SetActive(true);
					SniperAndHands.SetActive(true);
				}
			}
		}
		else
		{
			// While X is not held, this re-enables the current camera every frame. That is what
			// turns cam1 on after a zoom-out, since the zoom-out branches only assign it as
			// current.
			CurrentCam.enabled = true;
		}
	}

	public virtual void HideAndShowZoomTex()
	{
		if (!WtsMissionHidden)
		{
			ZoomInTex.enabled = false;
			ZoomOutTex.enabled = false;
		}
		else if (WtsMissionHidden)
		{
			ZoomInTex.enabled = true;
			ZoomOutTex.enabled = true;
		}
	}
}
