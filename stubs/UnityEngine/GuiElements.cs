// Stand-in for the Unity engine, written for this project from the game's callers. It draws nothing:
// it keeps the objects, runs their messages and answers the calls the game makes.

namespace UnityEngine
{
	/// <summary>
	/// A flat picture on the screen. Its place is transform.position in screen fractions (origin
	/// bottom left) moved by pixelInset in pixels.
	/// </summary>
	public sealed class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Color color = Color.white;
		public Rect pixelInset = new Rect(0, 0, 0, 0);

		/// <summary>
		/// True inside the rectangle position * screen size + pixelInset.
		/// </summary>
		public bool HitTest(Vector3 _screenPoint) {
			Vector3 position = transform.position;
			float left = position.x * Screen.width + pixelInset.x;
			float bottom = position.y * Screen.height + pixelInset.y;
			return Inside(_screenPoint, left, bottom, pixelInset.width, pixelInset.height);
		}

		internal static bool Inside(Vector3 _point, float _left, float _bottom, float _width, float _height) {
			float xMin = System.Math.Min(_left, _left + _width);
			float xMax = System.Math.Max(_left, _left + _width);
			float yMin = System.Math.Min(_bottom, _bottom + _height);
			float yMax = System.Math.Max(_bottom, _bottom + _height);
			return _point.x >= xMin && _point.x < xMax && _point.y >= yMin && _point.y < yMax;
		}
	}

	/// <summary>
	/// A line of text on the screen, placed at transform.position in screen fractions by its anchor
	/// and moved by pixelOffset. Its box is about half the font size wide per character and the font
	/// size high per line.
	/// </summary>
	public sealed class GUIText : Behaviour
	{
		public string text = "";
		public Font font;
		public TextAnchor anchor = TextAnchor.UpperLeft;
		public TextAlignment alignment = TextAlignment.Left;
		public int fontSize;
		public Color color = Color.white;
		public Vector2 pixelOffset = Vector2.zero;

		public bool HitTest(Vector3 _screenPoint) {
			if(string.IsNullOrEmpty(text)) return false;
			string[] lines = text.Split('\n');
			int longest = 0;
			foreach(string line in lines) {
				if(line.Length > longest) longest = line.Length;
			}
			float width = longest * fontSize / 2f;
			float height = lines.Length * fontSize;
			Vector3 position = transform.position;
			float x = position.x * Screen.width + pixelOffset.x;
			float y = position.y * Screen.height + pixelOffset.y;
			float left;
			float bottom;
			switch(anchor) {
				case TextAnchor.UpperCenter:
				case TextAnchor.MiddleCenter:
				case TextAnchor.LowerCenter:
					left = x - width / 2;
					break;
				case TextAnchor.UpperRight:
				case TextAnchor.MiddleRight:
				case TextAnchor.LowerRight:
					left = x - width;
					break;
				default:
					left = x;
					break;
			}
			switch(anchor) {
				case TextAnchor.UpperLeft:
				case TextAnchor.UpperCenter:
				case TextAnchor.UpperRight:
					bottom = y - height;
					break;
				case TextAnchor.MiddleLeft:
				case TextAnchor.MiddleCenter:
				case TextAnchor.MiddleRight:
					bottom = y - height / 2;
					break;
				default:
					bottom = y;
					break;
			}
			return GUITexture.Inside(_screenPoint, left, bottom, width, height);
		}
	}
}
