// Stand-in for the Unity engine's Screen: the host sets the size.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static bool lockCursor;
		public static bool showCursor = true;
	}
}
