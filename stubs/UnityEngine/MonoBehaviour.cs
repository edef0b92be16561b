// Stand-in for UnityEngine's MonoBehaviour (Unity is not served by a registry here): messages, coroutines, Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		private static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> s_messages = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		internal bool awoken, started, onEnableCalled;

		// A method of that name with as many parameters as values (none, or one), however private, on the class or a
		// class it derives from.
		internal static MethodInfo FindMessage(Type type, string name, int parameters = 0)
		{
			var key = new KeyValuePair<Type, string>(type, name + parameters);
			MethodInfo m;
			if (s_messages.TryGetValue(key, out m)) return m;
			for (var t = type; m == null && t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(c => c.Name == name && c.GetParameters().Length == parameters);
			return s_messages[key] = m;
		}

		// Like Unity, an exception in a message is logged and the frame goes on.
		internal static object SendMessageTo(object target, string name, params object[] values)
		{
			var m = FindMessage(target.GetType(), name, values.Length);
			if (m == null) return null;
			try { return m.Invoke(target, values.Length == 0 ? null : values); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		internal void Activated()
		{
			if (!awoken) { awoken = true; SendMessageTo(this, "Awake"); }
			if (enabledField && !onEnableCalled && !destroyed && gameObject.activeInHierarchy)
			{
				onEnableCalled = true;
				SendMessageTo(this, "OnEnable");
			}
		}

		internal void Deactivated()
		{
			PlayerLoop.StopCoroutines(this, null);
			if (!onEnableCalled) return;
			onEnableCalled = false;
			SendMessageTo(this, "OnDisable");
		}

		internal override void EnabledChanged()
		{
			if (!awoken || !gameObject.activeInHierarchy) return;
			if (enabledField && !onEnableCalled) { onEnableCalled = true; SendMessageTo(this, "OnEnable"); }
			else if (!enabledField && onEnableCalled) { onEnableCalled = false; SendMessageTo(this, "OnDisable"); }
		}

		internal void RunStart()
		{
			started = true;
			var routine = SendMessageTo(this, "Start") as IEnumerator;
			if (routine != null) StartCoroutine(routine);
		}

		internal override void DestroyComponent()
		{
			if (destroyed) return;
			if (onEnableCalled) { onEnableCalled = false; SendMessageTo(this, "OnDisable"); }
			PlayerLoop.StopCoroutines(this, null);
			PlayerLoop.CancelInvokes(this, null);
			if (awoken) SendMessageTo(this, "OnDestroy");
			base.DestroyComponent();
			PlayerLoop.behaviours.Remove(this);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			return PlayerLoop.StartCoroutine(this, routine);
		}

		public void StopCoroutine(Coroutine routine) { if (routine != null) PlayerLoop.StopCoroutines(this, routine); }
		public void StopCoroutine(IEnumerator routine) { if (routine != null) PlayerLoop.StopCoroutines(this, routine); }
		public void StopAllCoroutines() { PlayerLoop.StopCoroutines(this, null); }

		public void Invoke(string methodName, float time) { PlayerLoop.AddInvoke(this, methodName, time, 0f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { PlayerLoop.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { PlayerLoop.CancelInvokes(this, null); }
		public void CancelInvoke(string methodName) { PlayerLoop.CancelInvokes(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal bool done;
		internal object waitFor;
		internal int yieldFrame;
		internal float resumeAt;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Unlike Unity's, this class does not implement IEnumerator, so it can only be waited on by
	/// code that checks keepWaiting itself.
	/// </summary>
	public abstract class CustomYieldInstruction
	{
		public abstract bool keepWaiting { get; }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		private readonly float _seconds;
		private float _until = -1f;
		public WaitForSecondsRealtime(float time) { _seconds = time; }

		// Counted from the first check, and ready to be yielded again once it has run out.
		public override bool keepWaiting
		{
			get
			{
				if (_until < 0f) _until = Time.realtimeSinceStartup + _seconds;
				if (Time.realtimeSinceStartup < _until) return true;
				_until = -1f;
				return false;
			}
		}
	}
}
