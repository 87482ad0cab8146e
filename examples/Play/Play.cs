/*
 * Builds each game scene in code and turns text commands into engine frames. Start resets the
 * engine, opens the prefs file, registers Main, missions and the 24 mission scenes by name, and
 * loads scene 0. Each scene builder adds named objects holding script components, then calls Fill
 * to wire the scripts' empty engine-typed fields to those objects. Main reads standard input line
 * by line and hands each line to Run. Run splits the line into words, looks up the named object,
 * and turns the command into messages, input state or a collision, followed by one or more
 * Engine.Frame calls. Start must run before any command, because commands look objects up in the
 * loaded scene.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part for the scripts in src/: builds each scene in code, in build order, and
/// turns a player's commands (one a line on standard input) into frames, clicks, touches, keys and
/// collisions. The first argument names the file that keeps the saved prefs.
/// </summary>
public static class Play
{
	// Objects that a scene shows only when a script asks for them.
	static readonly string[] hidden = { "LoadingBar", "Loadingbar", "loadingBar", "ExitWindow", "JedarAroundMe", "SniperScreen" };

	public static void Main(string[] args)
	{
		// With no argument the prefs file is null.
		Start(args.Length > 0 ? args[0] : null);
		string line;
		// The loop stops at end of input, when ReadLine gives null, or when Run returns false for
		// quit; a blank or failing command keeps it going.
		while ((line = Console.ReadLine()) != null && Run(line))
		{
		}
	}

	public static void Start(string prefsFile)
	{
		// Tests call Start again for each case, so the engine is reset before the scenes are
		// registered anew.
		Engine.Reset();
		PlayerPrefs.Open(prefsFile);
		Engine.AddScene("Main", MainScene);
		Engine.AddScene("missions", MissionsScene);
		for (int n = 1; n <= 24; n++)
		{
			// A for loop shares one variable across iterations, so without this copy every lambda
			// would see n after the loop, 25, and build mission 25.
			int mission = n;
			Engine.AddScene("Mission" + n, () => MissionScene(mission));
		}
		Engine.Load(0);
	}

	static void MainScene()
	{
		// Every object is added before Fill runs, so Find can wire script fields to the objects
		// made here instead of creating new empty ones.
		Add("Menu", typeof(MainButtonsManager), typeof(AudioSource));
		// The music starts playing while the scene is built, before any frame runs.
		Add("Music", typeof(MainMusic), typeof(MuteMusic), typeof(MainTimeScale), typeof(AudioSource)).GetComponent<AudioSource>().Play();
		// Each of these gets an object named after its type, holding that script alone.
		foreach (Type t in new[] { typeof(MainToMissions), typeof(Rate), typeof(m), typeof(TanksAds), typeof(Quit), typeof(DeletPlayerprefs) })
			Add(t.Name, t);
		Add("YesExit", typeof(YesExit), typeof(AudioSource));
		Add("No", typeof(No), typeof(AudioSource));
		Add("IntAds", typeof(InterstitialAd));
		Fill();
	}

	static void MissionsScene()
	{
		for (int n = 1; n <= 24; n++)
		{
			// GoLevel1 to GoLevel24 are separate classes, so each is looked up by name; every
			// level button also gets an AudioSource.
			Type t = Script("GoLevel" + n);
			GameObject level = Add("Level" + n, t, typeof(AudioSource));
			// Each button's lock field, whatever its name, holds the lock of its own level.
			FieldInfo lockField = t.GetFields().FirstOrDefault(f => f.Name.StartsWith("LockedTex"));
			// The lock is set before Fill, which skips fields that are not null. It is named
			// LockedTex plus the level number, so that Find("LockedTex2") reaches level 2's lock.
			if (lockField != null)
				lockField.SetValue(level.GetComponent(t), new GameObject("LockedTex" + n));
		}
		Add("MissionsToMain", typeof(MissionsToMain), typeof(AudioSource));
		foreach (Type t in new[] { typeof(GoMaimLevels), typeof(GoMainLevels), typeof(DeletPlayerprefs) })
			Add(t.Name, t);
		Add("IntAds", typeof(InterstitialAd));
		Fill();
	}

	static void MissionScene(int n)
	{
		// Me carries the mission's own script, found by the name Mission plus the number, together
		// with the shooting, zoom and look scripts.
		Add("Me", Script("Mission" + n), typeof(Shoot), typeof(zoomIn), typeof(MyTouchlook), typeof(Animation), typeof(AudioSource));
		Add("ButtonsManager", typeof(ButtonsManager));
		foreach (Type t in new[] { typeof(GameToMissions), typeof(GameToMissionsComp), typeof(RetrylevelFailed), typeof(NextMission) })
			Add(t.Name, t, typeof(AudioSource));
		for (int i = 1; i <= 10; i++)
		{
			// Soldiers stand in a row at z 150, with x = i * 10 - 55: Soldier1 at -45 and
			// Soldier10 at 45. All are tagged soldier and have their rotation frozen.
			GameObject soldier = Add("Soldier" + i, typeof(SoldierHealth), typeof(TranslateSoldier), typeof(Rigidbody), typeof(Animation), typeof(AudioSource), typeof(Animator));
			soldier.tag = "soldier";
			soldier.transform.position = new Vector3(i * 10 - 55, 0, 150);
			soldier.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
		}
		Add("TranslateTankT90", typeof(TranslateTankT90)).transform.position = new Vector3(-100, 7.2f, 300);
		Add("TranslateJeep", typeof(TranslateJeep)).transform.position = new Vector3(100, 0, 300);
		Add("madfa3", typeof(madfa3));
		GameObject swat = Add("SwatAttack", typeof(SwatAttack));
		swat.transform.position = new Vector3(0, 0, 300);
		// A second object named madfa3 becomes SwatAttack's child, so SwatAttack's transform.Find
		// can reach it; GameObject.Find still returns the madfa3 added above, because that one was
		// created first.
		new GameObject("madfa3").transform.parent = swat.transform;
		Add("enemyattack", typeof(enemyattack)).transform.position = new Vector3(50, 0, 0);
		foreach (Type t in new[] { typeof(walk), typeof(u) })
			Add(t.Name, t);
		Add("swatMove", typeof(swatMove), typeof(Animator));
		// The bullet's tag carries the mission number, L3-TALQA for mission 3. This is the same
		// text a hit command passes as the colliding body's tag.
		Add("Bullet", typeof(BulletImpact), typeof(Rigidbody)).tag = "L" + n + "-TALQA";
		Add("qazifaPrefab", typeof(Rigidbody));
		Add("IntAds", typeof(InterstitialAd));
		Fill();
	}

	static Type Script(string name)
	{
		// Looks the type up in the assembly that holds the game scripts; an unknown name gives
		// null.
		return typeof(Shoot).Assembly.GetType(name);
	}

	static GameObject Add(string name, params Type[] components)
	{
		// Creating the object registers it with the engine, so the object is part of the loaded
		// scene from here on.
		GameObject o = new GameObject(name);
		foreach (Type t in components)
			o.AddComponent(t);
		return o;
	}

	/// <summary>
	/// Fills each engine-typed field that a script left empty, as a scene would: a component field
	/// with the object's own component of that type, else the scene object of the field's name
	/// (made when missing); a clip or skin with a new one of that name.
	/// </summary>
	static void Fill()
	{
		// ToList takes a snapshot because new GameObject below adds to the engine's objects, so
		// objects made during Fill are not themselves filled. Only public instance fields holding
		// null are touched, so values set earlier, such as the level locks, stay.
		foreach (MonoBehaviour script in Engine.Objects.ToList().SelectMany(o => o.GetComponents(typeof(Component))).OfType<MonoBehaviour>())
			foreach (FieldInfo f in script.GetType().GetFields().Where(f => !f.IsStatic && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) && f.GetValue(script) == null))
			{
				Type t = f.FieldType;
				// Clips and skins are never scene objects, so each gets a fresh asset named after
				// the field.
				if (t == typeof(AudioClip) || t == typeof(GUISkin))
				{
					UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(t);
					asset.name = f.Name;
					f.SetValue(script, asset);
					continue;
				}
				// Every object has a Transform, so a Transform field would always get the script's
				// own. Transform is excluded here so the field points at the transform of the
				// object named like the field.
				if (t != typeof(Transform) && script.gameObject.GetComponent(t) != null)
				{
					f.SetValue(script, script.gameObject.GetComponent(t));
					continue;
				}
				// Otherwise the field's name picks the object. A field LoadingBar gets the
				// existing LoadingBar, or else a new one that starts inactive because its name is
				// in hidden.
				GameObject o = GameObject.Find(f.Name);
				if (o == null)
				{
					o = new GameObject(f.Name);
					o.SetActive(!hidden.Contains(f.Name));
				}
				// A GameObject field takes the object itself; any other type takes the object's
				// component of that type, added when missing.
				if (t == typeof(GameObject))
					f.SetValue(script, o);
				else
					f.SetValue(script, o.GetComponent(t) ?? o.AddComponent(t));
			}
	}

	/// <summary>
	/// Runs one command and the frames it needs; false once the player quits.
	/// </summary>
	public static bool Run(string line)
	{
		// A blank line gives no words and runs nothing.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			return w.Length == 0 || Run(line, w);
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			// A missing word throws IndexOutOfRangeException and a bad number throws
			// FormatException; both are reported and the session goes on, while other exceptions
			// still escape.
			Engine.Print("error incomplete command " + line.Trim());
			return true;
		}
	}

	static bool Run(string line, string[] w)
	{
		// For most commands the second word names the object. load, wait, drag and key use that
		// word for a scene, a time, a number or a key, so they skip the lookup check. A one-word
		// command gets no object, which show reads as a request for the scene summary.
		GameObject o = w.Length > 1 ? GameObject.Find(w[1]) : null;
		if (o == null && w.Length > 1 && w[0] != "load" && w[0] != "wait" && w[0] != "drag" && w[0] != "key")
		{
			Engine.Print("error no object " + w[1]);
			return true;
		}
		switch (w[0])
		{
			case "load":
				Engine.Load(w[1]);
				break;
			case "wait":
				// Seconds become frames, rounded to the nearest: with a FrameTime of 0.02, wait
				// 0.1 runs 5 frames and wait 0.009 runs none.
				for (int i = (int)Math.Round(Number(w[1]) / Engine.FrameTime); i > 0; i--)
					Engine.Frame();
				break;
			case "click":
				// A click is a mouse-down frame followed by a mouse-up frame.
				Mouse(o, "OnMouseDown");
				Mouse(o, "OnMouseUp");
				break;
			case "down":
				Mouse(o, "OnMouseDown");
				break;
			case "up":
				Mouse(o, "OnMouseUp");
				break;
			case "call":
				// The optional fourth word is passed to the method as a float. When no script has
				// the method, SendMessage's default option prints an error.
				o.SendMessage(w[2], w.Length > 3 ? (object)Number(w[3]) : null);
				Engine.Frame();
				break;
			case "touch":
				// The touch lands at the center of the object's GUITexture pixelInset, so a script
				// testing that rect with Contains sees a hit.
				if (o.GetComponent<GUITexture>() == null)
					Engine.Print("error " + w[1] + " has no GUITexture");
				else
					Finger(new Touch { phase = TouchPhase.Began, position = o.GetComponent<GUITexture>().pixelInset.center });
				break;
			case "drag":
				// Drag needs no object: the two numbers become the touch's deltaPosition for one
				// frame.
				Finger(new Touch { phase = TouchPhase.Moved, position = new Vector2(-1, -1), deltaPosition = new Vector2(Number(w[1]), Number(w[2])) });
				break;
			case "key":
				// The key name is the rest of the line after key, so key left ctrl gives left
				// ctrl.
				string key = line.Trim().Substring(4).Trim();
				// The key is held for one frame, reported as released for one more frame, then
				// cleared.
				Input.keysHeld.Add(key);
				Engine.Frame();
				Input.keysHeld.Remove(key);
				Input.keysReleased.Add(key);
				Engine.Frame();
				Input.keysReleased.Remove(key);
				break;
			case "hit":
			case "enter":
				// A throwaway body carries the tag from the third word. hit delivers it as
				// OnCollisionEnter and enter as OnTriggerEnter, and neither reports an error when
				// no script listens.
				GameObject body = new GameObject("body");
				body.tag = w[2];
				if (w[0] == "hit")
					o.SendMessage("OnCollisionEnter", new Collision(body), SendMessageOptions.DontRequireReceiver);
				else
					o.SendMessage("OnTriggerEnter", body.AddComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
				// Destroy takes effect at the end of the frame, so the body still exists during
				// the frame that follows.
				UnityEngine.Object.Destroy(body);
				Engine.Frame();
				break;
			case "show":
				Show(o);
				break;
			case "quit":
				return false;
			default:
				Engine.Print("error unknown command " + w[0]);
				break;
		}
		return true;
	}

	static float Number(string text)
	{
		// The invariant culture makes 0.1 parse the same whatever the machine's locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static void Mouse(GameObject o, string message)
	{
		// Unlike call, mouse messages need no receiver, so clicking an object without handlers is
		// silent.
		o.SendMessage(message, null, SendMessageOptions.DontRequireReceiver);
		Engine.Frame();
	}

	static void Finger(Touch touch)
	{
		// The touch is seen for exactly one frame, then the list is emptied.
		Input.touches = new[] { touch };
		Engine.Frame();
		Input.touches = new Touch[0];
	}

	static void Show(GameObject o)
	{
		// With an object, prints its active flag and each component's ToString. Without one,
		// prints the scene index and name, the time scale, the GUI labels and every saved pref.
		if (o != null)
		{
			Engine.Print(o.name + " active " + o.activeSelf);
			foreach (Component c in o.GetComponents(typeof(Component)))
				Engine.Print("  " + c);
			return;
		}
		Engine.Print("level " + Application.loadedLevel + " " + Application.loadedLevelName);
		Engine.Print("timeScale " + Time.timeScale);
		foreach (string label in GUI.labels)
			Engine.Print("label " + label.Trim());
		foreach (var pref in PlayerPrefs.All)
			Engine.Print("pref " + pref.Key + " " + pref.Value);
	}
}
