// Stand-in for Unity's engine (UnityEngine): MonoBehaviour, coroutines and their yield instructions.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		// Engine state: Awake sent, OnEnable sent (and no OnDisable since), Start sent.
		internal bool awoken, live, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			return World.StartCoroutine(this, routine);
		}

		public void StopAllCoroutines() { World.StopCoroutines(this, null); }

		public void Invoke(string methodName, float time) { World.AddInvoke(this, methodName, time); }

	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal double resumeAt;
		internal int yieldFrame;
		internal bool yieldInEnd, done;
	}
}
