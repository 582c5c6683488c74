// Stand-in for the Unity engine: the value types, maths, random numbers, log, audio and assets that
// src/ calls. There is no sound device: an AudioSource only keeps what it plays.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion identity {
			get { return new Quaternion { w = 1 }; }
		}

		/// <summary>
		/// Angles in degrees, turned about z, then x, then y.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) {
			double h = Math.PI / 360;
			double cx = Math.Cos (x * h), sx = Math.Sin (x * h);
			double cy = Math.Cos (y * h), sy = Math.Sin (y * h);
			double cz = Math.Cos (z * h), sz = Math.Sin (z * h);
			return new Quaternion {
				w = (float) (cy * cx * cz + sy * sx * sz),
				x = (float) (cy * sx * cz + sy * cx * sz),
				y = (float) (sy * cx * cz - cy * sx * sz),
				z = (float) (cy * cx * sz - sy * sx * cz)
			};
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red {
			get { return new Color (1, 0, 0); }
		}

		public static Color green {
			get { return new Color (0, 1, 0); }
		}
	}

	public static class Mathf {
		public static float Pow (float f, float p) {
			return (float) Math.Pow (f, p);
		}

		public static float Floor (float f) {
			return (float) Math.Floor (f);
		}

		public static int Abs (int value) {
			return Math.Abs (value);
		}

		public static float Clamp01 (float value) {
			return Math.Clamp (value, 0f, 1f);
		}
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		/// <summary>
		/// The upper bound is left out.
		/// </summary>
		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void LogError (object message) {
			Console.WriteLine ("Error: " + message);
		}
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		// Stand-in only: the last effect played, since nothing can be heard.
		public AudioClip lastOneShot;

		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = clip != null;
		}

		public void Stop () {
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip) {
			lastOneShot = clip;
		}
	}
}
