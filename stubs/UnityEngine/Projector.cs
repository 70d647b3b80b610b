// Stand-in for the Unity engine's Projector.
namespace UnityEngine
{
	public class Projector : Component
	{
		public Material material = new Material();
	}
}
