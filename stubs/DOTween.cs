// Stand-in for the DOTween plug-in: sequences of colour tweens that run with the engine's frames.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum LoopType
	{
		Restart,
		Yoyo
	}

	public class Tween
	{
		internal float duration;

		internal virtual void Goto(float time)
		{
		}
	}

	public class Tweener : Tween
	{
		internal Light light;
		internal Color from, to;
		bool reached;

		/// <summary>Takes its start value when it is first reached.</summary>
		internal override void Goto(float time)
		{
			if (!reached)
			{
				from = light.color;
				reached = true;
			}
			// Progress is linear here; DOTween's default ease is OutQuad.
			float k = time / duration;
			light.color = new Color(from.r + (to.r - from.r) * k, from.g + (to.g - from.g) * k, from.b + (to.b - from.b) * k, from.a + (to.a - from.a) * k);
		}
	}

	public class Sequence : Tween
	{
		List<Tween> tweens = new List<Tween>();
		int loops = 1;
		LoopType loopType;
		float elapsed;

		public Sequence Append(Tween t)
		{
			tweens.Add(t);
			duration += t.duration;
			return this;
		}

		/// <summary>-1 loops forever; Yoyo plays every second pass backwards.</summary>
		public Sequence SetLoops(int loops, LoopType loopType)
		{
			this.loops = loops;
			this.loopType = loopType;
			return this;
		}

		internal void Tick()
		{
			elapsed += Time.deltaTime;
			int pass = (int)(elapsed / duration);
			if (loops >= 0 && pass >= loops)
			{
				pass = loops - 1;
				elapsed = loops * duration;
			}
			float time = elapsed - pass * duration;
			Goto(loopType == LoopType.Yoyo && pass % 2 == 1 ? duration - time : time);
		}

		internal override void Goto(float time)
		{
			float start = 0;
			foreach (Tween t in tweens)
			{
				if (time >= start)
					t.Goto(System.Math.Min(time - start, t.duration));
				start += t.duration;
			}
		}
	}

	public class DOTween
	{
		public static Sequence Sequence()
		{
			Sequence s = new Sequence();
			Time.tick += s.Tick;
			return s;
		}
	}

	public static class ShortcutExtensions
	{
		/// <summary>
		/// A tweener only runs once appended to a sequence here; in DOTween, DOColor starts playing
		/// by itself.
		/// </summary>
		public static Tweener DOColor(this Light light, Color endValue, float duration)
		{
			Tweener t = new Tweener();
			t.light = light;
			t.to = endValue;
			t.duration = duration;
			return t;
		}
	}
}
