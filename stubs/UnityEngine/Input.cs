// A stand-in for the Unity engine: the device's input, the clock and the screen, set by the host, and the
// immediate GUI's matrix and textures. There is no renderer, so nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode {
		E,
		R
	}

	public enum TouchPhase {
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input {
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static Touch[] touches = new Touch[0];
		public static bool multiTouchEnabled;

		public static bool GetKey (KeyCode key) {
			return held.Contains(key);
		}

		public static void SetKey (KeyCode key, bool down) {
			if(down){
				held.Add(key);
			} else {
				held.Remove(key);
			}
		}
	}

	public static class Time {
		public static float deltaTime = 0.02f;
	}

	public static class Screen {
		public static int width { get; private set; }
		public static int height { get; private set; }

		/// <summary>
		/// Width and height change at once here, whereas in Unity a new resolution takes effect
		/// only at the end of the frame.
		/// </summary>
		public static void SetResolution (int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public class Texture2D : Object {
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
	}

	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.identity;

		/// <summary>
		/// Draws nothing here, unlike Unity.
		/// </summary>
		public static void DrawTexture (Rect position, Texture2D image) {
		}
	}

	public static class GUIUtility {

		public static void RotateAroundPivot (float angle, Vector2 pivotPoint) {
			double radians = angle * Math.PI / 180;
			float c = (float)Math.Cos(radians);
			float s = (float)Math.Sin(radians);
			Matrix4x4 rotation = new Matrix4x4(new float[] {
				c, -s, 0, pivotPoint.x - c * pivotPoint.x + s * pivotPoint.y,
				s, c, 0, pivotPoint.y - s * pivotPoint.x - c * pivotPoint.y,
				0, 0, 1, 0,
				0, 0, 0, 1 });
			GUI.matrix = rotation * GUI.matrix;
		}
	}
}
