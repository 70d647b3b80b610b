// Stand-in for the Unity engine's GameObject: components, activation down the hierarchy, messages, Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			Refresh(was);
		}

		internal void Refresh(bool was)
		{
			if(was == activeInHierarchy)
				return;
			foreach(Component c in components.ToArray())
			{
				if(c is MonoBehaviour)
					((MonoBehaviour)c).Enable(!was);
			}
			foreach(Transform child in transform.children.ToArray())
			{
				if(child.gameObject.activeSelf)
					child.gameObject.Refresh(was);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.owner = this;
			components.Add(c);
			if(c is MonoBehaviour && activeInHierarchy)
				(c as MonoBehaviour).Enable(true);
			return c;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c) && c);
		}

		public T GetComponent<T>() where T : Component
		{
			return GetComponent(typeof(T)) as T;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>(false);
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			if(includeInactive || activeInHierarchy)
			{
				found.AddRange(components.FindAll(c => c is T && c).ConvertAll(c => (T)c));
				foreach(Transform child in transform.children)
					found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
			}
			return found.ToArray();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach(Component c in components.ToArray())
				received |= Engine.Call(c, methodName, value);
			if(!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			foreach(MonoBehaviour b in GetComponentsInChildren<MonoBehaviour>(false))
				Engine.Call(b, methodName, null);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		internal override void Kill()
		{
			base.Kill();
			Engine.objects.Remove(this);
			if(transform.parent != null)
				transform.parent.children.Remove(transform);
			foreach(Component c in components)
				c.Kill();
			foreach(Transform child in transform.children.ToArray())
				child.gameObject.Kill();
		}
	}
}
