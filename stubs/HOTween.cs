// A working replacement for the HOTween tween library, with the members the scripts call: it tweens a
// Vector3, a rotation (by its Euler angles) or a Color field or property of a target, with easing, loops,
// a delay and a completion callback. Tweens advance each frame on an object of their own.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins.Core;

namespace Holoville.HOTween
{
	/// <summary>
	/// Only these three ease types exist here; HOTween itself has many more.
	/// </summary>
	public enum EaseType { Linear, EaseInOutCirc, EaseOutSine }

	public enum LoopType { Restart, Yoyo, Incremental }

	public static class HOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();
		static GameObject runner;

		public static void Init()
		{
			if (runner != null)
				return;
			runner = new GameObject("HOTween");
			runner.AddComponent<TweenRunner>();
			UnityEngine.Object.DontDestroyOnLoad(runner);
		}

		/// <summary>
		/// Returns nothing here, whereas HOTween.To returns the Tweener it makes.
		/// </summary>
		public static void To(object target, float duration, TweenParms parms)
		{
			Init();
			tweens.Add(new Tween { target = target, duration = duration, parms = parms });
		}

		public static void Kill(object target) { tweens.RemoveAll(t => t.target == target); }

		public static bool IsTweening(object target) { return tweens.Exists(t => t.target == target && !t.Gone); }

		internal static void Advance(float deltaTime)
		{
			tweens.RemoveAll(t => t.Gone);
			foreach (var t in tweens.ToArray())
			{
				if (tweens.Contains(t) && t.Advance(deltaTime))
				{
					tweens.Remove(t);
					t.parms.onComplete?.Invoke();
				}
			}
		}
	}

	class TweenRunner : MonoBehaviour
	{
		void Update() { HOTween.Advance(Time.deltaTime); }
	}

	class Tween
	{
		internal object target;
		internal float duration;
		internal TweenParms parms;
		float elapsed;
		float[] from, change;
		PropertyInfo property;
		FieldInfo field;

		// A tween whose target's object is destroyed ends.
		internal bool Gone { get { return target is UnityEngine.Object o && o == null; } }

		// Moves the tween on; true once its last loop has ended.
		internal bool Advance(float deltaTime)
		{
			elapsed += deltaTime;
			float t = elapsed - parms.delay;
			if (t < 0f)
				return false;
			if (from == null)
			{
				property = target.GetType().GetProperty(parms.property);
				field = target.GetType().GetField(parms.property);
				from = Floats(property != null ? property.GetValue(target) : field.GetValue(target));
				var end = Floats(parms.endValue);
				change = new float[from.Length];
				for (int i = 0; i < from.Length; i++)
					change[i] = parms.isRelative ? end[i] : end[i] - from[i];
			}
			int loops = parms.loops == 0 ? 1 : parms.loops;
			int loop = duration > 0f ? (int)(t / duration) : int.MaxValue;
			float part = duration > 0f ? t / duration - loop : 1f;
			bool done = loops > 0 && loop >= loops;
			if (done)
			{
				loop = loops - 1;
				part = 1f;
			}
			float eased = Ease(part);
			float k = parms.loopType == LoopType.Yoyo ? (loop % 2 == 0 ? eased : 1f - eased)
				: parms.loopType == LoopType.Restart ? eased : loop + eased;
			var value = new float[from.Length];
			for (int i = 0; i < value.Length; i++)
				value[i] = from[i] + change[i] * k;
			Set(value);
			return done;
		}

		float Ease(float t)
		{
			switch (parms.ease)
			{
				case EaseType.EaseOutSine:
					return (float)Math.Sin(t * Math.PI / 2);
				case EaseType.EaseInOutCirc:
					return t < 0.5f ? (float)(1 - Math.Sqrt(1 - 4 * t * t)) / 2 : (float)(Math.Sqrt(1 - Math.Pow(2 - 2 * t, 2)) + 1) / 2;
				default:
					return t;
			}
		}

		/// <summary>
		/// Only Color, PlugColor, Quaternion and Vector3 values are handled, and any other type
		/// fails the Vector3 cast, whereas HOTween also tweens floats, ints and other types.
		/// </summary>
		static float[] Floats(object v)
		{
			if (v is PlugColor plug)
				v = plug.endValue;
			if (v is Quaternion q)
				v = q.eulerAngles;
			if (v is Color c)
				return new[] { c.r, c.g, c.b, c.a };
			var e = (Vector3)v;
			return new[] { e.x, e.y, e.z };
		}

		void Set(float[] v)
		{
			var type = property != null ? property.PropertyType : field.FieldType;
			object value = type == typeof(Color) ? new Color(v[0], v[1], v[2], v[3])
				: type == typeof(Quaternion) ? Quaternion.Euler(v[0], v[1], v[2])
				: (object)new Vector3(v[0], v[1], v[2]);
			if (property != null)
				property.SetValue(target, value);
			else
				field.SetValue(target, value);
		}
	}

	public class TweenParms
	{
		internal string property;
		internal object endValue;
		internal bool isRelative;
		internal EaseType ease;
		internal int loops = 1;
		internal LoopType loopType;
		internal float delay;
		internal TweenDelegate.TweenCallback onComplete;

		public TweenParms Prop(string propertyName, object endValue, bool isRelative)
		{
			property = propertyName;
			this.endValue = endValue;
			this.isRelative = isRelative;
			return this;
		}

		public TweenParms Ease(EaseType easeType) { ease = easeType; return this; }

		public TweenParms Loops(int loops, LoopType loopType)
		{
			this.loops = loops;
			this.loopType = loopType;
			return this;
		}

		public TweenParms Delay(float delay) { this.delay = delay; return this; }

		public TweenParms OnComplete(TweenDelegate.TweenCallback function) { onComplete = function; return this; }
	}
}

namespace Holoville.HOTween.Core
{
	public static class TweenDelegate
	{
		public delegate void TweenCallback();
	}
}

namespace Holoville.HOTween.Plugins.Core
{
	public class PlugColor
	{
		internal readonly Color endValue;
		public PlugColor(Color endValue) { this.endValue = endValue; }
	}
}
