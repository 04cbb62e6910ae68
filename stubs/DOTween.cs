// Stand-in for DOTween (DG.Tweening): only the members that the game's scripts call. Tweens advance
// with the frame loop of the Unity stand-in and die with their target.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening {

	public enum LoopType { Yoyo }

	public enum Ease { OutQuad, OutBack }

	public class Tween {
		static readonly List<Tween> all = new ();
		readonly Transform target;
		readonly Func<Vector3> get;
		readonly Action<Vector3> set;
		readonly float duration;
		Vector3 from, to;
		float elapsed;
		bool relative, begun;
		int loops = 1;
		Ease ease = Ease.OutQuad;
		Action complete;

		internal Tween (Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration) {
			this.target = target; this.get = get; this.set = set; this.to = to; this.duration = duration;
			all.Add (this);
		}

		public Tween SetRelative () { relative = true; return this; }
		public Tween SetLoops (int loops, LoopType loopType) { this.loops = loops; return this; }
		public Tween SetEase (Ease ease) { this.ease = ease; return this; }
		public Tween OnComplete (Action action) { complete = action; return this; }

		public static void StepAll (float dt) { foreach (Tween t in all.ToList ()) t.Step (dt); }

		void Step (float dt) {
			if (target.gameObject.destroyed) { all.Remove (this); return; }
			if (!begun) { begun = true; from = get (); if (relative) to = from + to; }
			elapsed += dt;
			float t = elapsed / duration;
			int cycle = (int)t;
			bool done = loops >= 0 && cycle >= loops;
			if (done) { cycle = loops - 1; t = 1; } else t -= cycle;
			if (cycle % 2 == 1) t = 1 - t;
			set (from + (to - from) * Evaluate (t));
			if (done) { all.Remove (this); complete?.Invoke (); }
		}

		float Evaluate (float t) {
			if (ease == Ease.OutQuad) return t * (2 - t);
			const float s = 1.70158f;
			t -= 1;
			return t * t * ((s + 1) * t + s) + 1;
		}
	}

	public static class ShortcutExtensions {
		public static Tween DOScale (this Transform t, Vector3 endValue, float duration) =>
			new Tween (t, () => t.localScale, v => t.localScale = v, endValue, duration);

		/// <summary>
		/// snapping is ignored in this stub, here and in DOMoveY, unlike DOTween, where true rounds
		/// the tweened values to whole numbers.
		/// </summary>
		public static Tween DOMove (this Transform t, Vector3 endValue, float duration, bool snapping) =>
			new Tween (t, () => t.position, v => t.position = v, endValue, duration);

		public static Tween DOMoveY (this Transform t, float endValue, float duration, bool snapping) =>
			new Tween (t, () => new Vector3 (0, t.position.y, 0), v => t.position = new Vector3 (t.position.x, v.y, t.position.z), new Vector3 (0, endValue, 0), duration);
	}
}
