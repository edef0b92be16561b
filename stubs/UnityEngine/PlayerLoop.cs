// Stand-in for Unity's player loop and Time (Unity is not served by a registry here). PlayerLoop is not Unity
// API: the host and the tests call RunFrame to play one frame, Quit when the app closes, and Reset to start over.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Here deltaTime is the host's step times timeScale, with no cap; Unity also limits it by
		/// Time.maximumDeltaTime, which is a third of a second by default.
		/// </summary>
		public static float deltaTime { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		/// <summary>
		/// Unity reads a real clock here, which keeps running between frames; this stub returns
		/// unscaledTime, which moves only when RunFrame is called.
		/// </summary>
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class PlayerLoop
	{
		private class Invocation { public MonoBehaviour target; public string method; public float at, rate; }

		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		private static readonly List<Invocation> s_invokes = new List<Invocation>();
		private static readonly List<KeyValuePair<Object, float>> s_doomed = new List<KeyValuePair<Object, float>>();

		public static event Action FrameUpdated;

		public static void RunFrame(float deltaTime)
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = deltaTime;
			Time.unscaledTime += deltaTime;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;

			foreach (var mb in Running()) if (!mb.started && mb.isActiveAndEnabled) mb.RunStart();
			foreach (var mb in Running()) if (mb.started && mb.isActiveAndEnabled) MonoBehaviour.SendMessageTo(mb, "Update");
			foreach (var c in s_coroutines.ToList()) if (!c.done && Ready(c)) Step(c);
			foreach (var i in s_invokes.ToList())
			{
				if (Time.time < i.at || !s_invokes.Contains(i)) continue;
				if (i.rate > 0f) i.at += i.rate; else s_invokes.Remove(i);
				MonoBehaviour.SendMessageTo(i.target, i.method);
			}
			if (FrameUpdated != null) FrameUpdated();
			foreach (var mb in Running()) if (mb.started && mb.isActiveAndEnabled) MonoBehaviour.SendMessageTo(mb, "LateUpdate");
			foreach (var d in s_doomed.ToList())
				if (Time.time >= d.Value) { s_doomed.Remove(d); Object.Destroy(d.Key); }
		}

		// The application is closing: OnApplicationQuit goes to every behaviour of an active object, as Unity sends it.
		public static void Quit()
		{
			foreach (var mb in Running()) if (mb.isActiveAndEnabled) MonoBehaviour.SendMessageTo(mb, "OnApplicationQuit");
		}

		// Destroys every object and clears time, coroutines and timers.
		public static void Reset()
		{
			foreach (var go in GameObject.live.ToList()) if (go.transform.parent == null) Object.Destroy(go);
			GameObject.live.Clear();
			behaviours.Clear();
			s_coroutines.Clear();
			s_invokes.Clear();
			s_doomed.Clear();
			Time.time = Time.deltaTime = Time.unscaledTime = Time.unscaledDeltaTime = 0f;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			Application.lastOpenedURL = null;
		}

		private static IEnumerable<MonoBehaviour> Running() { return behaviours.ToList().Where(mb => !mb.destroyed); }

		internal static void DestroyLater(Object obj, float delay) { s_doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay)); }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine(owner, routine);
			s_coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, object which)
		{
			foreach (var c in s_coroutines.ToList())
				if (ReferenceEquals(c.owner, owner) && (which == null || which == c || which == c.routine)) { c.done = true; s_coroutines.Remove(c); }
		}

		private static bool Ready(Coroutine c)
		{
			var nested = c.waitFor as Coroutine;
			if (nested != null) return nested.done;
			if (Time.frameCount <= c.yieldFrame) return false;
			if (c.waitFor is WaitForSeconds) return Time.time >= c.resumeAt;
			var custom = c.waitFor as CustomYieldInstruction;
			return custom == null || !custom.keepWaiting;
		}

		// Runs the routine to its next yield; a yielded IEnumerator runs as a nested coroutine, and a coroutine
		// that ends resumes at once the ones waiting for it.
		private static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (c.done) return;
			if (!more)
			{
				c.done = true;
				s_coroutines.Remove(c);
				foreach (var w in s_coroutines.ToList()) if (w.waitFor == c && !w.done) Step(w);
				return;
			}
			c.waitFor = c.routine.Current;
			c.yieldFrame = Time.frameCount;
			var seconds = c.waitFor as WaitForSeconds;
			if (seconds != null) c.resumeAt = Time.time + seconds.seconds;
			var inner = c.waitFor as IEnumerator;
			if (inner != null) c.waitFor = StartCoroutine(c.owner, inner);
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float rate)
		{
			s_invokes.Add(new Invocation { target = target, method = method, at = Time.time + time, rate = rate });
		}

		internal static void CancelInvokes(MonoBehaviour target, string method)
		{
			s_invokes.RemoveAll(i => ReferenceEquals(i.target, target) && (method == null || i.method == method));
		}
	}
}
