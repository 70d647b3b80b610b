// Stand-in for the Unity engine's Material: its textures by property name.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public void SetTexture(string propertyName, Texture texture)
		{
			textures[propertyName] = texture;
		}

		public Texture GetTexture(string propertyName)
		{
			Texture texture;
			textures.TryGetValue(propertyName, out texture);
			return texture;
		}
	}
}
