// Stand-in for the Unity engine's Application: the system browser is this line on the console.
namespace UnityEngine
{
	public static class Application
	{
		public static void OpenURL(string url)
		{
			System.Console.WriteLine("Opening in the browser: " + url);
		}
	}
}
