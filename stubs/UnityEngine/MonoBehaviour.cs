// Stand-in for the Unity engine: MonoBehaviour (Invoke, coroutines) and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enabledNow;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Runtime.invokes.Add(new Runtime.Invocation { owner = this, name = methodName, at = Runtime.time + time, rate = repeatRate, frame = Runtime.frame });
		}
		public void CancelInvoke() { Runtime.invokes.RemoveAll(i => i.owner == this); }
		public void CancelInvoke(string methodName) { Runtime.invokes.RemoveAll(i => i.owner == this && i.name == methodName); }
		public bool IsInvoking(string methodName) { return Runtime.invokes.Exists(i => i.owner == this && i.name == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Runtime.StartRoutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartNamed(methodName, null, false); }
		public Coroutine StartCoroutine(string methodName, object value) { return StartNamed(methodName, value, true); }
		Coroutine StartNamed(string methodName, object value, bool hasValue)
		{
			MethodInfo m = Runtime.Method(GetType(), methodName, value, hasValue);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Runtime.StartRoutine(this, Runtime.Invoke(this, m, value, hasValue) as IEnumerator, methodName);
		}
		public void StopCoroutine(string methodName) { Runtime.StopRoutines(this, methodName); }
		public void StopAllCoroutines() { Runtime.StopRoutines(this, null); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		internal AsyncOperation() { }
		public bool isDone { get; internal set; }
	}

	// A running coroutine: what it waits for and who waits for it.
	public sealed class Coroutine : YieldInstruction
	{
		internal Coroutine() { }
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done, atEndOfFrame;
		internal object wait;
		internal int frame;
		internal double until;
		internal List<Coroutine> waiters;
	}
}
