/*
 * Fires bullets in mission scenes, either by touching the AtleqTex texture or by releasing left
 * Ctrl. Both paths wait until DisableShoot reports neither finish nor failure, WtsMissionHidden is
 * set, LevelIsEnd is false, ammo remains and the cooldown has passed. Each shot spawns Bullet at
 * madfa3y pushed by qowwatDaf3, updates the static ammo counters, and kicks sniper, Hands and Me
 * upward; ReturnSniper undoes the kick 0.04 s later. Awake sets the starting ammo from the scene
 * name.
 */
using UnityEngine;
using System;
[Serializable]
public class Shoot : MonoBehaviour
{
	/// <summary>
	/// Static, so it survives scene loads; Awake clears it for each new scene.
	/// </summary>
	public static bool LevelIsEnd = false;
	
	/// <summary>
	/// Shooting and the visibility of the shoot texture both wait for this to be true.
	/// </summary>
	public static bool WtsMissionHidden = false;
	public GameObject Me;
	
	public GameObject Bullet1;
	public GameObject Bullet2;
	public GameObject Bullet3;
	public GameObject Bullet4;
	public GameObject Bullet5;
	public GameObject Bullet6;
	public GameObject Bullet7;
	public GameObject Bullet8;
	public GameObject Bullet9;
	public GameObject Bullet10;
	public GameObject Bullet11;
	public GameObject Bullet12;
	public GameObject Bullet13;
	public GameObject Bullet14;
	public GameObject Bullet15;
	
	public Transform Bullet;
	/// <summary>
	/// Shots fired in the current scene: set to 0 in Awake and raised by one with each shot.
	/// </summary>
	public static int UsedBulletsNum;
	
	/// <summary>
	/// Remaining ammo: set by AdjustBulletsNum and lowered by one with each shot.
	/// </summary>
	public static int BulletNum;
	
		/// <summary>
		/// The bullet spawns with identity rotation, so its local axes match world axes. This
		/// negative force therefore pushes it opposite to this object's forward axis.
		/// </summary>
		int qowwatDaf3 = -45000;
	
	public Transform madfa3y ;
	public Transform SparkObj;
	
	
	public AudioClip BulletSound ;
	
	
	public GUITexture AtleqTex ;
	
	public Transform sniper ;
	public Transform Hands ;
	
	/// <summary>
	/// Cooldown: a shot at time t blocks the next shot until t + 1.5 s.
	/// </summary>
	float timeBetweenShots = 1.5f;
	/// <summary>
	/// Earliest Time.time at which the next shot is allowed; starting at 0 lets the first shot
	/// through.
	/// </summary>
	float timestamp    = 0;
	
	public GameObject  Spark ;
	
	public virtual void Awake() 
	{
		// These fields are static and keep their values from the previous scene, so ammo, the end
		// flag and the counter are set again here.
		AdjustBulletsNum();
		LevelIsEnd = false;		
		UsedBulletsNum = 0;
		
		 
				
	}
	
	public virtual void Update() 
	{
		HideAndShowShootTex();
		
		
		 if(Input.touches.Length >= 1)
		{
			for(int i=0; i < Input.touchCount; i++) 
			{
				
				  // A touch counts only on the frame it begins and only if it lands on AtleqTex.
				  // If several touches begin together, each calls ShootTouch, but the cooldown
				  // lets only the first one fire.
				  if(Input.GetTouch(i).phase == TouchPhase.Began)
				if(AtleqTex.HitTest(Input.GetTouch(i).position))
					if(WtsMissionHidden)
				if(!LevelIsEnd)
					ShootTouch();
			}
		}
		
		
		
		 
		// Runs every frame after the touch shots and clamps negative ammo to zero.
		MinBulletNum();
		
		
			// Called every frame but fires only on the frame left Ctrl is released.
			ShootWithoutSniper();
		 
		
	}
	
	public virtual void ShootWithoutSniper() 
	{
		if(!DisableShoot.Levelfinished)
			if(!DisableShoot.LevelFailedVar)
			
			if(Input.GetKeyUp("left ctrl"))
		{
						
			// During the cooldown the key release is dropped, not queued.
			if(Time.time < timestamp)
			
			return;

			if(WtsMissionHidden)
				if(!LevelIsEnd)
					
					if(BulletNum > 0)
						{
						// ReturnSniper plays this animation again only if zoomIn.Zoomed is set.
						Me.animation.Stop("BreathZoom");
			// The cast is to Transform because the Bullet prefab field is a Transform.
			Transform bullet = (Transform) Instantiate(Bullet,madfa3y.transform.position,Quaternion.identity);
						bullet.rigidbody.AddRelativeForce(transform.forward * qowwatDaf3);
						
						// Only the keyboard path spawns the Spark effect; ShootTouch does not.
						Instantiate(Spark,SparkObj.transform.position,Quaternion.identity);
						
			timestamp = Time.time + timeBetweenShots;	
			
			BulletNum--;
			UsedBulletsNum++;
						 
			audio.PlayOneShot(BulletSound,0.7f);
			
			

		 
			 // Recoil in world space: sniper up 0.06, hands up 0.04, Me up 4.5 and right 2 units.
			 // ReturnSniper subtracts exactly these amounts, so the two sets of offsets must
			 // change together.
			 Vector3 sniperPos = sniper.transform.position;
			 sniperPos.y = sniperPos.y + 0.06f;
			 sniper.transform.position = sniperPos;
			 Vector3 handsPos = Hands.transform.position;
			 handsPos.y = handsPos.y + 0.04f;
			 Hands.transform.position = handsPos;
			     Vector3 mePos = Me.transform.position;
			     mePos.y = mePos.y + 4.5f;
			     Me.transform.position = mePos;
			     mePos = Me.transform.position;
			     mePos.x = mePos.x + 2;
			     Me.transform.position = mePos;
	
		
		   // 0.04 s is far shorter than the 1.5 s cooldown, so each kick is undone before another
		   // shot can add one.
		   Invoke("ReturnSniper",0.04f);
						}
		}
		
		
	}
	
	public virtual void ReturnSniper() 
	{
		
			 Vector3 sniperPos = sniper.transform.position;
			 sniperPos.y = sniperPos.y - 0.06f;
			 sniper.transform.position = sniperPos;
			 Vector3 handsPos = Hands.transform.position;
			 handsPos.y = handsPos.y - 0.04f;
			 Hands.transform.position = handsPos;
			     Vector3 mePos = Me.transform.position;
			     mePos.y = mePos.y - 4.5f;
			     Me.transform.position = mePos;
			     mePos = Me.transform.position;
			     mePos.x = mePos.x - 2;
			     Me.transform.position = mePos;
	// The breathing animation resumes only while zoomed in.
	if(zoomIn.Zoomed)
		Me.animation.Play("BreathZoom");
	}
	
	/// <summary>
	/// The shots in this class only subtract while BulletNum &gt; 0, so they never push it below
	/// zero themselves.
	/// </summary>
	public virtual void MinBulletNum() 
	{
		if(BulletNum <= 0 )
			BulletNum = 0;
	}
	
	public virtual void ShootTouch() 
	{ 
		// Same gates as the keyboard path, except WtsMissionHidden and LevelIsEnd, which Update
		// checks before calling this.
		if(!DisableShoot.Levelfinished)
			if(!DisableShoot.LevelFailedVar) 
			if(Time.time >= timestamp)
				
					if(BulletNum > 0)
						{
			
						Me.animation.Stop("BreathZoom");
			Transform bullet = (Transform) Instantiate(Bullet,madfa3y.transform.position,Quaternion.identity);
						bullet.rigidbody.AddRelativeForce(transform.forward * qowwatDaf3);
						
						
						
			timestamp = Time.time + timeBetweenShots;	
			
			BulletNum--;
			UsedBulletsNum++;
						 
			audio.PlayOneShot(BulletSound,0.7f);
			
			

		 
			 Vector3 sniperPos = sniper.transform.position;
			 sniperPos.y = sniperPos.y + 0.06f;
			 sniper.transform.position = sniperPos;
			 Vector3 handsPos = Hands.transform.position;
			 handsPos.y = handsPos.y + 0.04f;
			 Hands.transform.position = handsPos;
			     Vector3 mePos = Me.transform.position;
			     mePos.y = mePos.y + 4.5f;
			     Me.transform.position = mePos;
			     mePos = Me.transform.position;
			     mePos.x = mePos.x + 2;
			     Me.transform.position = mePos;
	
		
		   Invoke("ReturnSniper",0.04f);
		   
						}
		
	}
	
	/// <summary>
	/// The shoot texture is shown only while WtsMissionHidden is true.
	/// </summary>
	public virtual void HideAndShowShootTex() 
	{
		if(!WtsMissionHidden)
			AtleqTex.enabled = false;
		else if(WtsMissionHidden)
			AtleqTex.enabled = true;
	}
	
	public virtual void AdjustBulletsNum() 
	{
		// Starting ammo by scene name, for example Mission9 gets 6. Any other scene name leaves
		// BulletNum at its previous static value.
		if(Application.loadedLevelName == "Mission1")
			BulletNum = 12;
		else if(Application.loadedLevelName == "Mission2")
			BulletNum = 10;
		else if(Application.loadedLevelName == "Mission3")
			BulletNum = 15;
		else if(Application.loadedLevelName == "Mission4")
			BulletNum = 12;
		else if(Application.loadedLevelName == "Mission5")
			BulletNum = 7;
		else if(Application.loadedLevelName == "Mission6")
			BulletNum = 7;
		else if(Application.loadedLevelName == "Mission7")
			BulletNum = 12;
		else if(Application.loadedLevelName == "Mission8")
			BulletNum = 11;
		else if(Application.loadedLevelName == "Mission9")
			BulletNum = 6;
		else if(Application.loadedLevelName == "Mission10")
			BulletNum = 7;
		else if(Application.loadedLevelName == "Mission11")
			BulletNum = 14;
		else if(Application.loadedLevelName == "Mission12")
			BulletNum = 7;
		else if(Application.loadedLevelName == "Mission13")
			BulletNum = 10;
		else if(Application.loadedLevelName == "Mission14")
			BulletNum = 4;
		else if(Application.loadedLevelName == "Mission15")
			BulletNum = 14;
		else if(Application.loadedLevelName == "Mission16")
			BulletNum = 7;
		else if(Application.loadedLevelName == "Mission17")
			BulletNum = 10;
		else if(Application.loadedLevelName == "Mission18")
			BulletNum = 10;
		else if(Application.loadedLevelName == "Mission19")
			BulletNum = 8;
		else if(Application.loadedLevelName == "Mission20")
			BulletNum = 3;
		else if(Application.loadedLevelName == "Mission21")
			BulletNum = 6;
		else if(Application.loadedLevelName == "Mission22")
			BulletNum = 13;
		else if(Application.loadedLevelName == "Mission23")
			BulletNum = 7;
		else if(Application.loadedLevelName == "Mission24")
			BulletNum = 4;
		
	}
}
