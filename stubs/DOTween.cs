// Stand-in for DOTween: real tweens, only the members the game calls, stepped by Engine.PlayFrame.
// Each tween takes its start value on its first frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Linear, OutQuad, OutBack }

	public enum LoopType { Restart, Yoyo }

	public class Tween
	{
	}

	public class Sequence : Tween
	{
	}

	public class Tweener : Tween
	{
		private static readonly List<Tweener> s_tweens = new List<Tweener>();
		private readonly Func<Vector3> m_getter;
		private readonly Action<Vector3> m_setter;
		private readonly float m_duration;
		private Vector3 m_start, m_end;
		private float m_elapsed, m_overshoot = 1.70158f;
		private int m_loops = 1;
		private bool m_started, m_relative, m_yoyo;
		private Ease m_ease = Ease.OutQuad;

		internal Tweener(Func<Vector3> getter, Action<Vector3> setter, Vector3 end, float duration)
		{
			m_getter = getter;
			m_setter = setter;
			m_end = end;
			m_duration = duration;
			s_tweens.Add(this);
		}

		public Tweener SetRelative(bool relative) { m_relative = relative; return this; }
		public Tweener SetEase(Ease ease, float overshoot = 1.70158f) { m_ease = ease; m_overshoot = overshoot; return this; }
		public Tweener SetLoops(int loops, LoopType type) { m_loops = loops; m_yoyo = type == LoopType.Yoyo; return this; }
		/// <summary>Time scale is always 1 here, so scaled and unscaled tweens run alike.</summary>
		public Tweener SetUpdate(bool isIndependentUpdate) => this;

		/// <summary>
		/// With no pause here, a tween counts as playing from creation until it completes or is
		/// killed.
		/// </summary>
		public bool IsPlaying() => s_tweens.Contains(this);

		/// <summary>
		/// DOTween's Kill takes an optional complete flag that first jumps to the end value; this
		/// one only removes the tween and leaves the target where it is.
		/// </summary>
		public void Kill() => s_tweens.Remove(this);

		internal static void StepAll(float seconds)
		{
			foreach (Tweener t in s_tweens.ToArray())
				t.Step(seconds);
		}

		private void Step(float seconds)
		{
			if (!m_started)
			{
				m_started = true;
				m_start = m_getter();
				if (m_relative)
					m_end = m_start + m_end;
			}
			m_elapsed += seconds;
			int loop = (int)(m_elapsed / m_duration);
			bool complete = m_loops >= 0 && loop >= m_loops;
			float t = m_elapsed / m_duration - loop;
			if (complete)
			{
				loop = m_loops - 1;
				t = 1;
			}
			if (m_yoyo && loop % 2 == 1)
				t = 1 - t;
			m_setter(m_start + (m_end - m_start) * Evaluate(t));
			if (complete)
				Kill();
		}

		private float Evaluate(float t)
		{
			switch (m_ease)
			{
				case Ease.OutQuad:
					return -t * (t - 2);
				case Ease.OutBack:
					t -= 1;
					return t * t * ((m_overshoot + 1) * t + m_overshoot) + 1;
			}
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(() => target.localScale, v => target.localScale = v, endValue, duration);
		}

		/// <summary>Moves only the local y; x and z stay free.</summary>
		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
		{
			return new Tweener(() => new Vector3(0, target.localPosition.y, 0), v => target.localPosition.y = v.y, new Vector3(0, endValue, 0), duration);
		}
	}
}
