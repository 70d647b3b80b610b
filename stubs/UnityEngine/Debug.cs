// Stand-in for the Unity engine's Debug: the log goes to the console.
namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild = true;

		public static void Log(object message, Object context = null)
		{
			System.Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			System.Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			System.Console.WriteLine("Error: " + message);
		}
	}
}
