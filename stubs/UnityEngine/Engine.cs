// Stand-in for Unity's player loop, the host's part: each frame runs Start (once) and Update on
// every live MonoBehaviour, then steps the coroutines whose wait is over. Run and Clear are this
// stand-in's own entries for a program or a test that plays Unity's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		private static List<Routine> routines = new List<Routine> ();
		private static List<(float time, Object target)> doomed = new List<(float, Object)> ();
		private static int frame;
		private static float lastFrameTime;

		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float resumeTime;
		}

		/// <summary>
		/// Runs frames until the condition holds (true) or the seconds are over (false).
		/// </summary>
		public static bool Run (float seconds, Func<bool> until = null)
		{
			float end = Time.time + seconds;
			while (until == null || !until ()) {
				if (Time.time > end)
					return false;
				Frame ();
				Thread.Sleep (10);
			}
			return true;
		}

		/// <summary>
		/// Destroys every object of the scene and drops its coroutines.
		/// </summary>
		public static void Clear ()
		{
			foreach (GameObject go in objects.ToList ())
				Object.Destroy (go);
			routines.Clear ();
			doomed.Clear ();
		}

		private static void Frame ()
		{
			frame++;
			Time.deltaTime = Time.time - lastFrameTime;
			lastFrameTime = Time.time;
			foreach (var d in doomed.Where (d => d.time <= Time.time).ToList ()) {
				doomed.Remove (d);
				Object.Destroy (d.target);
			}
			foreach (MonoBehaviour mb in objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ()) {
				if (mb.destroyed)
					continue;
				if (!mb.started) {
					mb.started = true;
					mb.Call ("Start");
				}
				mb.Call ("Update");
			}
			foreach (Routine r in routines.ToList ()) {
				bool ready = r.body.Current is WWW www ? www.isDone : Time.time >= r.resumeTime;
				if (r.frame < frame && ready && routines.Contains (r))
					Step (r);
			}
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Step (r);
		}

		internal static void StopCoroutines (MonoBehaviour owner)
		{
			routines.RemoveAll (r => ReferenceEquals (r.owner, owner));
		}

		internal static void DestroyLater (Object target, float t)
		{
			doomed.Add ((Time.time + t, target));
		}

		private static void Step (Routine r)
		{
			r.frame = frame;
			if (r.owner.destroyed || !r.body.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			r.resumeTime = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
		}
	}

	public static class Time
	{
		private static Stopwatch clock = Stopwatch.StartNew ();

		public static float time {
			get { return (float)clock.Elapsed.TotalSeconds; }
		}

		public static float deltaTime { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
