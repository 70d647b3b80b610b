// Stand-in for the Unity engine's Time: a fixed frame time for the level clock, the real clock since start.
namespace UnityEngine
{
	public static class Time
	{
		static System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		public static float deltaTime = 1f / 60f;
		public static float timeSinceLevelLoad;
		public static int frameCount;

		public static float realtimeSinceStartup
		{
			get { return (float)clock.Elapsed.TotalSeconds; }
		}
	}
}
