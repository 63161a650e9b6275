// Stand-in of the Unity engine: Rect (the min/max setters keep the opposite edge).
namespace UnityEngine
{
	public struct Rect
	{
		float _x;
		float _y;
		float _width;
		float _height;

		public Rect(float x, float y, float width, float height) { _x = x; _y = y; _width = width; _height = height; }

		public float width { get { return _width; } }
		public float height { get { return _height; } }

		public float xMin { get { return _x; } set { float xmax = xMax; _x = value; _width = xmax - _x; } }
		public float yMin { get { return _y; } set { float ymax = yMax; _y = value; _height = ymax - _y; } }
		public float xMax { get { return _x + _width; } set { _width = value - _x; } }
		public float yMax { get { return _y + _height; } set { _height = value - _y; } }
	}
}
