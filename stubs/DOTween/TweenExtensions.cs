// Stand-in for DOTween's settings and controls of a tween (DG.Tweening; not served by a registry here).
using UnityEngine;

namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.independentUpdate = isIndependentUpdate; return t; }
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; t.curve = null; return t; }
		public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween { t.curve = animCurve; return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween { t.onPlay = action; return t; }

		public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
		{
			t.loops = loops;
			t.loopType = loopType;
			return t;
		}
	}

	public static class TweenExtensions
	{
		public static T Pause<T>(this T t) where T : Tween { t.playing = false; return t; }

		// A completed tween stays complete; a paused one goes on the way it went.
		public static T Play<T>(this T t) where T : Tween
		{
			if (t.killed || t.playing || (!t.backwards && t.position >= t.Full)) return t;
			t.playing = true;
			t.playPending = true;
			return t;
		}

		public static void PlayBackwards(this Tween t)
		{
			if (t.killed) return;
			t.backwards = true;
			t.playing = true;
		}

		public static void Rewind(this Tween t, bool includeDelay = true)
		{
			if (t.killed) return;
			t.playing = false;
			t.backwards = false;
			t.Goto(includeDelay ? 0f : t.delay, false);
		}

		public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1f)
		{
			if (t.killed) return;
			if (changeDelayTo >= 0f) t.delay = changeDelayTo;
			t.Goto(0f, false);
			t.position = includeDelay ? 0f : t.delay;
			t.backwards = false;
			t.playing = true;
			t.playPending = true;
		}

		public static void Kill(this Tween t, bool complete = false)
		{
			// The complete argument is ignored, so the tween stops where it stands. DOTween, given
			// true, first sends it to its end and fires its completion.
			if (t != null) t.Kill();
		}
	}
}
