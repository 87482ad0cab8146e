// Stand-in for the Unity engine: the built-in components that src/ uses. Each keeps the state a
// player would see, and prints a line where the engine would make a sound.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class GUISkin : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale = 1)
		{
			Engine.Print("sound " + clip.name);
		}

		public override string ToString()
		{
			return "AudioSource playing " + isPlaying;
		}
	}

	public class Animation : Behaviour
	{
		public string clip;

		public void Play(string animation)
		{
			clip = animation;
		}

		public void Stop(string animation)
		{
			if (clip == animation)
				clip = null;
		}

		public override string ToString()
		{
			return "Animation playing " + (clip ?? "nothing");
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			return bools.TryGetValue(name, out bool value) && value;
		}

		public override string ToString()
		{
			return base.ToString() + string.Concat(bools.Select(b => " " + b.Key + " " + b.Value));
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public override string ToString()
		{
			return base.ToString() + " fieldOfView " + fieldOfView.ToString("F2");
		}
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezeRotationX = 1,
		FreezeRotationY = 2,
		FreezeRotationZ = 4,
		FreezeRotation = 7
	}

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public Vector3 force;

		// Keeps the force in world space; no physics moves the body here.
		public void AddRelativeForce(Vector3 relativeForce)
		{
			force = force + transform.rotation * relativeForce;
		}

		public override string ToString()
		{
			return "Rigidbody constraints " + constraints + " force " + force;
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject { get; private set; }

		public Collision(GameObject other)
		{
			gameObject = other;
		}
	}

	public class GUIText : Behaviour
	{
		public Color color = Color.white;

		public override string ToString()
		{
			return base.ToString() + " color " + color;
		}
	}

	public class GUITexture : Behaviour
	{
		static int count;
		public Color color = Color.gray;
		// Each texture gets a rectangle of its own on the screen.
		public Rect pixelInset = new Rect(count % 48 * 20, count++ / 48 * 20, 20, 20);

		public bool HitTest(Vector2 screenPosition)
		{
			return pixelInset.Contains(screenPosition);
		}

		public override string ToString()
		{
			return base.ToString() + " color " + color;
		}
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;
		public static GUISkin skin;
		// What the scripts drew in the last frame.
		public static readonly List<string> labels = new List<string>();

		public static void Label(Rect position, string text)
		{
			labels.Add(text);
		}
	}
}
