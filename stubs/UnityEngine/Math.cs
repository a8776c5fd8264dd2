// Stand-in for Unity: vectors, Mathf, Debug, Screen and an orthographic Camera, with only the
// members the game's scripts call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0.0f);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}
	}

	public static class Mathf
	{
		public static int CeilToInt (float f)
		{
			return (int)Math.Ceiling (f);
		}

		public static int FloorToInt (float f)
		{
			return (int)Math.Floor (f);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}

	public class Camera : MonoBehaviour
	{
		public float orthographicSize = 5.0f;

		public static Camera main {
			get { return FindObjectOfType<Camera> (); }
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return ViewportToWorldPoint (new Vector3 (position.x / Screen.width, position.y / Screen.height, position.z));
		}

		// The camera looks along +z, so z is the distance in front of it.
		public Vector3 ViewportToWorldPoint (Vector3 position)
		{
			Vector3 eye = transform.position;
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			return new Vector3 (eye.x + (2 * position.x - 1) * halfWidth, eye.y + (2 * position.y - 1) * orthographicSize, eye.z + position.z);
		}
	}
}
