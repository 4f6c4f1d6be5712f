// Stand-in for DOTween (DG.Tweening): tweens advanced each engine frame by a hidden DontDestroyOnLoad runner.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	/// <summary>
	/// Only three eases exist here, where DOTween has many more; both default to OutQuad.
	/// </summary>
	public enum Ease { OutQuad, Linear, OutCirc }
	public enum PathType { Linear }
	public enum PathMode { TopDown2D }

	public class Tween
	{
		internal Transform target;
		internal bool hasTarget, started, killed, lookAt;
		internal float duration, elapsed;
		internal Ease ease;
		internal TweenCallback onComplete;
		internal Action begin;
		internal Action<float> apply;

		internal Tween(Transform target, float duration)
		{
			this.target = target;
			hasTarget = target != null;
			this.duration = duration;
			DOTweenRunner.Add(this);
		}

		internal virtual void Step(float dt)
		{
			Begin();
			elapsed += dt;
			float t = duration > 0f ? Mathf.Min(elapsed / duration, 1f) : 1f;
			apply(ease == Ease.Linear ? t : ease == Ease.OutCirc ? (float)Math.Sqrt(1f - (t - 1f) * (t - 1f)) : t * (2f - t));
			if (t >= 1f) Finish();
		}

		void Begin()
		{
			if (!started) { started = true; if (begin != null) begin(); }
		}

		internal void Complete()
		{
			Begin();
			apply(1f);
			Finish();
		}

		internal void Finish()
		{
			killed = true;
			if (onComplete != null) onComplete();
		}
	}

	public class Sequence : Tween
	{
		readonly List<KeyValuePair<float, TweenCallback>> callbacks = new List<KeyValuePair<float, TweenCallback>>();

		internal Sequence() : base(null, 0f) { }

		public Sequence AppendInterval(float interval) { duration += interval; return this; }

		public Sequence AppendCallback(TweenCallback callback)
		{
			callbacks.Add(new KeyValuePair<float, TweenCallback>(duration, callback));
			return this;
		}

		internal override void Step(float dt)
		{
			elapsed += dt;
			while (callbacks.Count > 0 && callbacks[0].Key <= elapsed)
			{
				var callback = callbacks[0].Value;
				callbacks.RemoveAt(0);
				callback();
			}
			if (elapsed >= duration) Finish();
		}
	}

	public static class DOTween
	{
		public static Sequence Sequence() { return new Sequence(); }
	}

	public static class TweenSettingsExtensions
	{
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		/// <summary>
		/// The lookAhead argument is ignored here. DOPath turns the target about z to face the
		/// direction of its current segment, while DOTween looks at a point that far ahead on the
		/// path.
		/// </summary>
		public static T SetLookAt<T>(this T t, float lookAhead) where T : Tween { t.lookAt = true; return t; }
	}

	public static class ShortcutExtensions
	{
		public static Tween DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			var tween = new Tween(target, duration);
			Vector3 from = Vector3.zero;
			tween.begin = () => from = target.position;
			tween.apply = t =>
			{
				Vector3 v = Vector3.Lerp(from, endValue, t);
				target.position = snapping ? new Vector3(Mathf.RoundToInt(v.x), Mathf.RoundToInt(v.y), Mathf.RoundToInt(v.z)) : v;
			};
			return tween;
		}

		public static Tween DOScale(this Transform target, float endValue, float duration)
		{
			return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
		{
			var tween = new Tween(target, duration);
			Vector3 from = Vector3.zero;
			tween.begin = () => from = target.localScale;
			tween.apply = t => target.localScale = Vector3.Lerp(from, endValue, t);
			return tween;
		}

		// Moves at constant speed along the waypoints, starting from the current position.
		public static Tween DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution, Color? gizmoColor)
		{
			var tween = new Tween(target, duration);
			var points = new List<Vector3>();
			float[] lengths = new float[path.Length + 1];
			tween.begin = () =>
			{
				points.Add(target.position);
				points.AddRange(path);
				for (int i = 1; i < points.Count; i++)
					lengths[i] = lengths[i - 1] + Vector3.Distance(points[i - 1], points[i]);
			};
			tween.apply = t =>
			{
				float d = t * lengths[path.Length];
				int i = 1;
				while (i < path.Length && lengths[i] < d) i++;
				float segment = lengths[i] - lengths[i - 1];
				Vector3 dir = points[i] - points[i - 1];
				target.position = segment > 0f ? points[i - 1] + dir * ((d - lengths[i - 1]) / segment) : points[i];
				if (tween.lookAt && segment > 0f)
					target.localEulerAngles = new Vector3(0f, 0f, (float)Math.Atan2(dir.y, dir.x) * Mathf.Rad2Deg);
			};
			return tween;
		}

		public static int DOKill(this Component target, bool complete = false)
		{
			return DOTweenRunner.Kill(target.transform, complete);
		}
	}

	class DOTweenRunner : MonoBehaviour
	{
		static DOTweenRunner instance;
		readonly List<Tween> tweens = new List<Tween>();

		internal static void Add(Tween tween)
		{
			if (instance == null)
			{
				var go = new GameObject("[DOTween]");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<DOTweenRunner>();
			}
			instance.tweens.Add(tween);
		}

		internal static int Kill(Transform target, bool complete)
		{
			if (instance == null) return 0;
			int count = 0;
			foreach (var tween in instance.tweens.ToArray())
			{
				if (tween.killed || tween.target != target || !tween.hasTarget) continue;
				count++;
				if (complete) tween.Complete();
				else tween.killed = true;
			}
			return count;
		}

		void Update()
		{
			foreach (var tween in tweens.ToArray())
			{
				if (tween.hasTarget && tween.target == null) tween.killed = true;
				if (!tween.killed) tween.Step(Time.deltaTime);
			}
			tweens.RemoveAll(t => t.killed);
		}

		void OnDestroy()
		{
			tweens.Clear();
		}
	}
}
