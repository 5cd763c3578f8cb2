// Stand-in for the Unity engine, written for this project from the game's callers. It draws nothing:
// it keeps the objects, runs their messages and answers the calls the game makes.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture2D : Object
	{
	}

	public class Font : Object
	{
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	/// <summary>
	/// Keeps the float values set on it.
	/// </summary>
	public class Material : Object
	{
		readonly Dictionary<string, float> mFloats = new Dictionary<string, float>();

		public void SetFloat(string _propertyName, float _value) {
			mFloats[_propertyName] = _value;
		}

		public float GetFloat(string _propertyName) {
			float value;
			return mFloats.TryGetValue(_propertyName, out value) ? value : 0;
		}
	}

	/// <summary>
	/// The project ships no art: loading gives a blank asset named after the path, whose kind follows
	/// the first folder (Textures, Fonts, Sounds, Materials). The same path gives the same asset, as in
	/// the engine, until the world is reset.
	/// </summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> sLoaded = new Dictionary<string, Object>();

		public static Object Load(string _path) {
			if(_path == null) return null;
			Object asset;
			if(sLoaded.TryGetValue(_path, out asset) && asset) return asset;
			int slash = _path.IndexOf('/');
			string folder = slash < 0 ? _path : _path.Substring(0, slash);
			switch(folder) {
				case "Textures":
					asset = new Texture2D();
					break;
				case "Fonts":
					asset = new Font();
					break;
				case "Sounds":
					asset = new AudioClip();
					break;
				case "Materials":
					asset = new Material();
					break;
				default:
					return null;
			}
			asset.name = _path;
			sLoaded[_path] = asset;
			return asset;
		}

		internal static void Clear() {
			sLoaded.Clear();
		}
	}
}
