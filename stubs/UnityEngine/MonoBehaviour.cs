// Stand-in for the Unity engine's MonoBehaviour: lifecycle calls by name, and coroutines.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;

		internal void Enable(bool on)
		{
			if(on && !awoken)
			{
				awoken = true;
				Engine.Call(this, "Awake", null);
			}
			Engine.Call(this, on ? "OnEnable" : "OnDisable", null);
		}

		/// <summary>
		/// This stub returns nothing, where Unity's StartCoroutine returns a Coroutine handle.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, null, routine);
		}

		public void StartCoroutine(string methodName, object value)
		{
			Engine.StartCoroutine(this, methodName, (IEnumerator)Engine.Method(this, methodName).Invoke(this, new object[] { value }));
		}

		public void StopCoroutine(string methodName)
		{
			Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		}
	}
}
