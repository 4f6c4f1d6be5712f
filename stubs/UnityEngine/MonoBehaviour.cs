// Stand-in for the Unity engine: MonoBehaviour (coroutines, Invoke, print), Coroutine and WaitForSeconds.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// This starts the coroutine even when the object is inactive, while Unity logs an error
		/// and refuses to start a coroutine on an inactive GameObject.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutine.Run(this, routine, null); }

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			var m = Engine.Method(GetType(), methodName, value == null ? 0 : 1);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return Coroutine.Run(this, Engine.Call(this, m, value) as IEnumerator, methodName);
		}

		public void StopCoroutine(string methodName) { foreach (var r in Engine.routines) if (r.owner == this && r.name == methodName) r.done = true; }
		public void StopAllCoroutines() { Engine.Stop(this); }

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			var m = Engine.Method(GetType(), methodName, 0);
			if (m == null) Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
			else Engine.invokes.Add(new Engine.Invocation { owner = this, method = m, at = Engine.now + time, rate = repeatRate });
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal bool done;
		internal double wake;
		internal int frame;
		internal Coroutine waitFor;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();

		internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			var r = new Coroutine { owner = owner, name = name };
			r.stack.Push(routine);
			Engine.routines.Add(r);
			r.Step();
			return r;
		}

		// Runs to the next yield: null, WWW and others wait a frame, WaitForSeconds game time, an IEnumerator runs nested.
		internal void Step()
		{
			while (stack.Count > 0 && !done)
			{
				var e = stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception x) { Engine.Fail(x); break; }
				if (!more) { stack.Pop(); continue; }
				if (e.Current is IEnumerator) { stack.Push((IEnumerator)e.Current); continue; }
				var w = e.Current as WaitForSeconds;
				wake = Engine.now + (w == null ? 0 : w.seconds);
				waitFor = e.Current as Coroutine;
				frame = Engine.frame;
				return;
			}
			done = true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
