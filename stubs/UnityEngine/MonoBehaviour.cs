// Stand-in for the Unity engine: MonoBehaviour (lifecycle state, Invoke, coroutines, print) and the
// yield instructions. The frame that drives them is in Engine.cs.
using System.Collections;

namespace UnityEngine
{
	public partial class MonoBehaviour : Behaviour
	{
		// awoken: Awake ran; live: OnEnable ran and OnDisable not yet; started: Start ran.
		internal bool awoken, live, started;

		internal override void Toggled() { if (on) Activate(); else Deactivate(); }

		internal void Activate()
		{
			if (destroyed || !gameObject.activeInHierarchy) return;
			if (!awoken) { awoken = true; Engine.Call(this, "Awake"); }
			if (on && !live && !destroyed && gameObject.activeInHierarchy) { live = true; Engine.Call(this, "OnEnable"); }
		}

		internal void Deactivate()
		{
			if (live) { live = false; Engine.Call(this, "OnDisable"); }
		}

		public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Time.now + time)); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			return Engine.StartRoutine(this, Engine.Call(this, methodName, value) as IEnumerator, methodName);
		}
		// Stops only the coroutines that were started by this name.
		public void StopCoroutine(string methodName)
		{
			foreach (var c in Engine.routines) if (c.owner == this && c.name == methodName) c.done = true;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator it;
		internal string name;
		internal bool done;
		internal object wait;
		internal double until;
		internal int frame;
	}
}
