// Stand-in for the Unity engine's Object: a destroyed object compares equal to null and tests false.
namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			return ReferenceEquals(a, b) || (!a && !b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		// As in the engine, the object goes at the end of the frame.
		public static void Destroy(Object obj)
		{
			Engine.pendingDestroy.Add(obj);
		}

		internal virtual void Kill()
		{
			destroyed = true;
		}
	}
}
