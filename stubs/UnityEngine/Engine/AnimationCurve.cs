// Stand-in for UnityEngine's AnimationCurve and Keyframe (Unity is not served by a registry here): Hermite
// segments between the keys, held flat outside them.
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
		}
	}

	[Serializable]
	public class AnimationCurve
	{
		/// <summary>
		/// Unlike Unity, keys is a plain array field in this stub, so changing one element changes
		/// the curve, and a curve made with no arguments has null keys; Unity's keys property hands
		/// out a copy and gives an empty array for an empty curve.
		/// </summary>
		public Keyframe[] keys;

		public AnimationCurve() { }
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		public float Evaluate(float time)
		{
			if (keys == null || keys.Length == 0) return 0f;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				var a = keys[i - 1];
				var b = keys[i];
				if (time > b.time) continue;
				float dt = b.time - a.time, t = dt > 0f ? (time - a.time) / dt : 1f, t2 = t * t, t3 = t2 * t;
				return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * dt * a.outTangent
					+ (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * dt * b.inTangent;
			}
			return keys[keys.Length - 1].value;
		}
	}
}
