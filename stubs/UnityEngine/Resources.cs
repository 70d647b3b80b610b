// Stand-in for the Unity engine's Resources: loads from the Resources folder beside the program.
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path)
		{
			string dir = Path.Combine(System.AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
			if(files.Length == 0)
				return null;
			if(files[0].EndsWith(".txt"))
				return new TextAsset { name = path, text = File.ReadAllText(files[0]) };
			return new Texture2D { name = path };
		}
	}
}
