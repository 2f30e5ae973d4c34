// A small working replacement of Holoville.HOTween, the tween library that no registry serves:
// HOTween.To moves the named properties of a target from their values at the start to the end
// values over the duration, in scaled time, then calls OnComplete. A hidden MonoBehaviour of its
// own runs the tweens, as the engine runs any other.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum CallbackType { OnComplete }

	public static class TweenDelegate
	{
		public delegate void TweenCallback();
	}

	public class TweenParms
	{
		internal List<(string name, object end, bool relative)> props = new List<(string, object, bool)>();

		public TweenParms Prop(string name, object end) { return Prop(name, end, false); }
		public TweenParms Prop(string name, object end, bool relative)
		{
			props.Add((name, end, relative));
			return this;
		}
	}

	public class Tweener
	{
		internal object target;
		internal float duration, elapsed;
		internal List<(PropertyInfo property, Vector3 from, Vector3 to)> moves = new List<(PropertyInfo, Vector3, Vector3)>();
		internal TweenDelegate.TweenCallback onComplete;

		public Tweener ApplyCallback(CallbackType type, TweenDelegate.TweenCallback callback)
		{
			onComplete = callback;
			return this;
		}

		// A rotation is tweened through its Euler angles.
		internal static Vector3 Read(PropertyInfo p, object target)
		{
			object v = p.GetValue(target);
			return v is Quaternion ? ((Quaternion)v).eulerAngles : (Vector3)v;
		}

		internal void Write(PropertyInfo p, Vector3 v)
		{
			p.SetValue(target, p.PropertyType == typeof(Quaternion) ? (object)Quaternion.Euler(v) : v);
		}

		// False once the tween has ended.
		internal bool Advance(float dt)
		{
			var o = target as UnityEngine.Object;
			if (!ReferenceEquals(o, null) && o == null)
				return false;
			elapsed += dt;
			float t = duration <= 0 ? 1 : System.Math.Min(1f, elapsed / duration);
			foreach (var m in moves)
				Write(m.property, Vector3.Lerp(m.from, m.to, t));
			if (t < 1)
				return true;
			if (onComplete != null)
				onComplete();
			return false;
		}
	}

	public static class HOTween
	{
		static Runner runner;

		public static Tweener To(object target, float duration, TweenParms parms)
		{
			var tween = new Tweener { target = target, duration = duration };
			foreach (var p in parms.props)
			{
				PropertyInfo property = target.GetType().GetProperty(p.name);
				Vector3 from = Tweener.Read(property, target), end = (Vector3)p.end;
				tween.moves.Add((property, from, p.relative ? from + end : end));
			}
			if (runner == null)
			{
				var host = new GameObject("HOTween");
				UnityEngine.Object.DontDestroyOnLoad(host);
				runner = host.AddComponent<Runner>();
			}
			runner.tweens.Add(tween);
			return tween;
		}

		class Runner : MonoBehaviour
		{
			internal List<Tweener> tweens = new List<Tweener>();

			void Update()
			{
				foreach (var t in tweens.ToArray())
					if (!t.Advance(Time.deltaTime))
						tweens.Remove(t);
			}
		}
	}
}
