// Stand-in for DOTween's tweens and sequences (DG.Tweening; DOTween is not served by a registry here). The player
// loop advances them each frame through PlayerLoop.FrameUpdated, on scaled or (SetUpdate(true)) unscaled time.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	/// <summary>
	/// Only ten of DOTween's ease names are declared in this stub; DOTween also has others, such as
	/// OutCubic, InOutQuad and the elastic and bounce eases.
	/// </summary>
	public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InCubic, InBack, OutBack }

	public enum LoopType { Restart, Yoyo, Incremental }

	public static class DOTween
	{
		private static readonly List<Tween> s_running = new List<Tween>();

		public static Sequence Sequence() { return Run(new Sequence()); }

		internal static T Run<T>(T tween) where T : Tween
		{
			PlayerLoop.FrameUpdated -= Update;
			PlayerLoop.FrameUpdated += Update;
			s_running.Add(tween);
			return tween;
		}

		internal static void Stop(Tween tween) { s_running.Remove(tween); }

		private static void Update()
		{
			foreach (var tween in s_running.ToArray())
				tween.Advance(tween.independentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
		}
	}

	// Time runs from 0 to delay + duration * loops; a tween that has not started touches nothing.
	public abstract class Tween
	{
		internal float delay, duration, position;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease;
		internal AnimationCurve curve;
		internal bool autoKill = true, independentUpdate, playing = true, backwards, killed, playPending = true;
		internal TweenCallback onComplete, onPlay;

		internal float Full { get { return loops < 0 ? float.PositiveInfinity : delay + duration * loops; } }

		internal abstract bool Alive();
		internal abstract void Render(float from, float to, bool fire);

		internal void Advance(float deltaTime)
		{
			if (killed) return;
			if (!Alive()) { Kill(); return; }
			if (!playing) return;
			float to = Mathf.Clamp(position + (backwards ? -deltaTime : deltaTime), 0f, Full);
			if (playPending && !backwards && to >= delay)
			{
				playPending = false;
				if (onPlay != null) onPlay();
			}
			if (to != position) Goto(to, true);
			if (position != to || !playing || (backwards ? to > 0f : to < Full)) return;
			playing = false;
			if (backwards) return;
			if (onComplete != null) onComplete();
			if (autoKill && !playing) Kill();
		}

		internal void Goto(float to, bool fire)
		{
			float from = position;
			position = to;
			if (from != to) Render(from, to, fire);
		}

		internal void Kill()
		{
			killed = true;
			playing = false;
			DOTween.Stop(this);
		}

		// The fraction of the current loop (reversed on the way back of a yoyo), and which loop it is.
		internal float Fraction(float time, out int loop)
		{
			loop = 0;
			double u = Math.Max(0f, time - delay);
			if (duration <= 0f) return 1f;
			double q = u / duration;
			loop = (int)Math.Min(Math.Floor(q), int.MaxValue - 1);
			float f = (float)(q - loop);
			if (loops >= 0 && loop >= loops) { loop = loops - 1; f = 1f; }
			return loopType == LoopType.Yoyo && loop % 2 == 1 ? 1f - f : f;
		}

		internal float Eased(float f)
		{
			if (curve != null) return curve.Evaluate(f);
			switch (ease)
			{
				case Ease.Linear: return f;
				case Ease.InSine: return 1f - (float)Math.Cos(f * Math.PI / 2);
				case Ease.OutSine: return (float)Math.Sin(f * Math.PI / 2);
				case Ease.InOutSine: return (float)(1 - Math.Cos(f * Math.PI)) / 2f;
				case Ease.InQuad: return f * f;
				case Ease.InCubic: return f * f * f;
				case Ease.InBack: return f * f * (2.70158f * f - 1.70158f);
				case Ease.OutBack: f -= 1f; return 1f + f * f * (2.70158f * f + 1.70158f);
				default: return f * (2f - f);
			}
		}
	}

	// Moves one value of its target; vectors, and single numbers in x.
	public class Tweener : Tween
	{
		private readonly UnityEngine.Object _target;
		private readonly Func<Vector3> _get;
		private readonly Action<Vector3> _set;
		private readonly Func<float, Vector3> _offset;
		private readonly bool _endAtStart;
		private Vector3 _start, _end;
		private bool _started;

		// With no end value the tween ends where it started (punch, shake); the offset is added on the way.
		internal Tweener(UnityEngine.Object target, Func<Vector3> get, Action<Vector3> set, Vector3? end, float duration,
			Func<float, Vector3> offset = null)
		{
			_target = target;
			_get = get;
			_set = set;
			_end = end ?? Vector3.zero;
			_endAtStart = end == null;
			_offset = offset;
			this.duration = duration;
		}

		internal override bool Alive() { return _target; }

		internal override void Render(float from, float to, bool fire)
		{
			if (!_target) return;
			if (!_started)
			{
				if (to < from || to < delay) return;
				_started = true;
				_start = _get();
				if (_endAtStart) _end = _start;
			}
			int loop;
			float e = Eased(Fraction(to, out loop));
			var value = _start + (_end - _start) * e;
			if (loopType == LoopType.Incremental) value += (_end - _start) * loop;
			if (_offset != null) value += _offset(e);
			_set(value);
		}

		// The value now becomes the end, and the target goes at once to the given value to start from it.
		public Tweener From()
		{
			_started = true;
			_start = _end;
			_end = _get();
			_set(_start);
			return this;
		}

		/// <summary>
		/// In this stub, changing the end value leaves the tween's position where it is, unlike
		/// DOTween, which also rewinds the tween without pausing it.
		/// </summary>
		public Tweener ChangeEndValue(object newEndValue, bool snapStartValue)
		{
			_end = newEndValue is Vector2 ? (Vector3)(Vector2)newEndValue : newEndValue is float ? new Vector3((float)newEndValue, 0f, 0f) : (Vector3)newEndValue;
			if (snapStartValue) { _start = _get(); _started = true; }
			return this;
		}
	}

	// Runs tweens and callbacks placed on its own timeline, in the order of their places.
	public sealed class Sequence : Tween
	{
		private class Item { public float at; public Tween tween; public TweenCallback callback; }

		private readonly List<Item> _items = new List<Item>();

		internal Sequence() { ease = Ease.Linear; }

		internal override bool Alive() { return _items.All(i => i.tween == null) || _items.Any(i => i.tween != null && i.tween.Alive()); }

		public Sequence Append(Tween t) { return Insert(duration, t); }
		public Sequence AppendInterval(float interval) { duration += interval; return this; }

		public Sequence Insert(float atPosition, Tween t)
		{
			DOTween.Stop(t);
			Place(new Item { at = atPosition, tween = t });
			duration = Math.Max(duration, atPosition + t.Full);
			return this;
		}

		public Sequence InsertCallback(float atPosition, TweenCallback callback)
		{
			Place(new Item { at = atPosition, callback = callback });
			duration = Math.Max(duration, atPosition);
			return this;
		}

		private void Place(Item item)
		{
			int i = _items.Count;
			while (i > 0 && _items[i - 1].at > item.at) i--;
			_items.Insert(i, item);
		}

		internal override void Render(float from, float to, bool fire)
		{
			int l0, l1;
			float a = Inner(from, out l0), b = Inner(to, out l1);
			if (l1 > l0 && to > from)
			{
				bool yoyo = loopType == LoopType.Yoyo;
				RenderItems(a, yoyo && l0 % 2 == 1 ? 0f : duration, fire);
				if (!yoyo) RenderItems(duration, 0f, false);
				a = yoyo && l1 % 2 == 1 ? duration : 0f;
			}
			RenderItems(a, b, fire);
		}

		private float Inner(float time, out int loop) { return Eased(Fraction(time, out loop)) * duration; }

		// Forward, callbacks fire as they are passed; backward (rewinding, yoyo) only values are set.
		private void RenderItems(float a, float b, bool fire)
		{
			if (a == b) return;
			bool forward = b > a;
			float lo = Math.Min(a, b), hi = Math.Max(a, b);
			for (int n = 0; n < _items.Count; n++)
			{
				var item = _items[forward ? n : _items.Count - 1 - n];
				var t = item.tween;
				if (t == null)
				{
					if (fire && forward && item.at <= b && (item.at > a || a == 0f)) item.callback();
					continue;
				}
				if (item.at > hi || item.at + t.Full < lo) continue;
				float ta = Mathf.Clamp(a - item.at, 0f, t.Full), tb = Mathf.Clamp(b - item.at, 0f, t.Full);
				t.position = tb;
				t.Render(ta, tb, fire);
				if (fire && forward && ta < t.Full && tb >= t.Full && t.onComplete != null) t.onComplete();
			}
		}
	}
}
