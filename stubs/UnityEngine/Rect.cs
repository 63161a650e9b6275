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

		public float x { get { return _x; } set { _x = value; } }
		public float y { get { return _y; } set { _y = value; } }
		public float width { get { return _width; } set { _width = value; } }
		public float height { get { return _height; } set { _height = value; } }
		public Vector2 center { get { return new Vector2(_x + _width / 2f, _y + _height / 2f); } }

		public float xMin { get { return _x; } set { float xmax = xMax; _x = value; _width = xmax - _x; } }
		public float yMin { get { return _y; } set { float ymax = yMax; _y = value; _height = ymax - _y; } }
		public float xMax { get { return _x + _width; } set { _width = value - _x; } }
		public float yMax { get { return _y + _height; } set { _height = value - _y; } }

		public bool Contains(Vector2 point) { return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax; }

		public override string ToString() { return "(x:" + Vec.F(_x) + ", y:" + Vec.F(_y) + ", width:" + Vec.F(_width) + ", height:" + Vec.F(_height) + ")"; }
	}
}
