// Stand-in for UnityEngine's Input, KeyCode, Touch and TouchPhase (Unity is not served by a registry here).
// QueueKeyPress and QueueTouch are not Unity API: the host and the tests give the input of the next frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Escape = 27, Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		JoystickButton0 = 330, JoystickButton1 = 331, JoystickButton3 = 333
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		private struct Press { public KeyCode key; public int first, last; }

		private static readonly List<Press> s_presses = new List<Press>();
		private static readonly List<KeyValuePair<int, Touch>> s_touches = new List<KeyValuePair<int, Touch>>();
		private static int s_seenFrame;

		// Unity's default input manager: buttons and axes by the keys that drive them.
		private static readonly Dictionary<string, KeyCode[]> s_buttons = new Dictionary<string, KeyCode[]>
		{
			{ "Jump", new[] { KeyCode.Space, KeyCode.JoystickButton3 } },
			{ "Cancel", new[] { KeyCode.Escape, KeyCode.JoystickButton1 } },
		};

		// The key goes down in the next frame, is held for that many frames, and comes up in the frame after.
		public static void QueueKeyPress(KeyCode key, int frames = 1)
		{
			int first = Now() + 1;
			s_presses.Add(new Press { key = key, first = first, last = first + Math.Max(1, frames) - 1 });
		}

		// One touch of the next frame; a gesture queues its touches frame by frame.
		public static void QueueTouch(Touch touch)
		{
			s_touches.Add(new KeyValuePair<int, Touch>(Now() + 1, touch));
		}

		// The frame now; a player loop that was reset forgets what was queued.
		private static int Now()
		{
			int frame = Time.frameCount;
			if (frame < s_seenFrame) { s_presses.Clear(); s_touches.Clear(); }
			s_seenFrame = frame;
			s_presses.RemoveAll(p => p.last + 1 < frame);
			s_touches.RemoveAll(t => t.Key < frame);
			return frame;
		}

		public static bool GetKeyDown(KeyCode key) { int f = Now(); return s_presses.Any(p => p.key == key && p.first == f); }
		public static bool GetKey(KeyCode key) { int f = Now(); return s_presses.Any(p => p.key == key && p.first <= f && f <= p.last); }
		public static bool GetKeyUp(KeyCode key) { int f = Now(); return s_presses.Any(p => p.key == key && p.last + 1 == f); }

		public static bool GetButtonDown(string buttonName)
		{
			KeyCode[] keys;
			if (!s_buttons.TryGetValue(buttonName, out keys)) throw new ArgumentException("Input Button " + buttonName + " is not setup.");
			return keys.Any(GetKeyDown);
		}

		// Unsmoothed: GetAxis answers as GetAxisRaw does.
		public static float GetAxis(string axisName) { return GetAxisRaw(axisName); }

		public static float GetAxisRaw(string axisName)
		{
			switch (axisName)
			{
				case "Horizontal": return (GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) ? 1f : 0f);
				case "Vertical": return (GetKey(KeyCode.UpArrow) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) ? 1f : 0f);
				case "Mouse ScrollWheel": return 0f;
				default: throw new ArgumentException("Input Axis " + axisName + " is not setup.");
			}
		}

		public static int touchCount { get { int f = Now(); return s_touches.Count(t => t.Key == f); } }

		public static Touch GetTouch(int index)
		{
			int f = Now();
			return s_touches.Where(t => t.Key == f).Select(t => t.Value).ElementAt(index);
		}

		// The mouse is simulated by the first touch, as on a phone.
		public static Vector3 mousePosition { get { return touchCount > 0 ? (Vector3)GetTouch(0).position : Vector3.zero; } }
		public static bool GetMouseButton(int button) { return button == 0 && touchCount > 0; }
	}
}
