// Stand-in of the Unity engine: Collider (world shape: an oriented box or a capsule; a sphere is a capsule of zero length).
using System;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		internal bool _enabled = true;
		public bool isTrigger;

		public bool enabled { get { return _enabled; } set { _enabled = value; } }

		internal bool Live { get { return _enabled && !_destroyed && _gameObject.activeInHierarchy; } }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t._parent)
				{
					Rigidbody rb = t._gameObject.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		// Box shape: center, rotation, half extents. Capsule shape: segment a-b, radius (isBox false).
		internal abstract void GetShape(out bool isBox, out Vector3 center, out Quaternion rotation, out Vector3 half, out Vector3 a, out Vector3 b, out float radius);

		public Bounds bounds
		{
			get
			{
				bool isBox;
				Vector3 c, h, a, b;
				Quaternion q;
				float r;
				GetShape(out isBox, out c, out q, out h, out a, out b, out r);
				if (!isBox)
				{
					Bounds cb = new Bounds(a, Vector3.one * (2f * r));
					cb.Encapsulate(new Bounds(b, Vector3.one * (2f * r)));
					return cb;
				}
				Vector3 e = Abs(q * new Vector3(h.x, 0f, 0f)) + Abs(q * new Vector3(0f, h.y, 0f)) + Abs(q * new Vector3(0f, 0f, h.z));
				return new Bounds(c, e * 2f);
			}
		}

		static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			return Live && Cast(ray, 0f, maxDistance, out hitInfo);
		}

		// Sweeps a sphere of the given radius (0 for a ray) along the ray.
		internal bool Cast(Ray ray, float sweepRadius, float maxDistance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			bool isBox;
			Vector3 c, h, a, b;
			Quaternion q;
			float r;
			GetShape(out isBox, out c, out q, out h, out a, out b, out r);
			Vector3 o = ray.origin, d = ray.direction, n;
			float t;
			if (isBox)
			{
				Quaternion inv = Quaternion.Inverse(q);
				Vector3 lo = inv * (o - c), ld = inv * d, hs = h + Vector3.one * sweepRadius;
				float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
				int axis = 0;
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(ld[i]) < 1E-12f)
					{
						if (Math.Abs(lo[i]) > hs[i]) return false;
						continue;
					}
					float t1 = (-hs[i] - lo[i]) / ld[i], t2 = (hs[i] - lo[i]) / ld[i];
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
					if (t1 > tmin) { tmin = t1; axis = i; }
					tmax = Math.Min(tmax, t2);
				}
				if (tmin > tmax || tmax < 0f) return false;
				Vector3 ln = Vector3.zero;
				ln[axis] = ld[axis] > 0f ? -1f : 1f;
				n = q * ln;
				t = tmin;
			}
			else
			{
				float rr = r + sweepRadius;
				Vector3 ba = b - a, oa = o - a;
				float baba = Vector3.Dot(ba, ba), bard = Vector3.Dot(ba, d), baoa = Vector3.Dot(ba, oa), rdoa = Vector3.Dot(d, oa), oaoa = Vector3.Dot(oa, oa);
				t = float.PositiveInfinity;
				bool inside = (o - ClosestOnSegment(a, b, o)).magnitude < rr;
				if (inside) t = -1f;
				else if (baba > 1E-12f)
				{
					float qa = baba - bard * bard, qb = baba * rdoa - baoa * bard, qc = baba * oaoa - baoa * baoa - rr * rr * baba;
					float disc = qb * qb - qa * qc;
					if (disc >= 0f && qa > 1E-12f)
					{
						float tc = (-qb - (float)Math.Sqrt(disc)) / qa, y = baoa + tc * bard;
						if (y > 0f && y < baba) t = tc;
					}
				}
				if (float.IsPositiveInfinity(t))
					foreach (Vector3 end in new Vector3[] { a, b })
					{
						Vector3 oc = o - end;
						float sb = Vector3.Dot(d, oc), sc = Vector3.Dot(oc, oc) - rr * rr, disc = sb * sb - sc;
						if (disc >= 0f) t = Math.Min(t, -sb - (float)Math.Sqrt(disc));
					}
				if (float.IsPositiveInfinity(t) || t < 0f && !inside) return false;
				Vector3 p = o + d * t;
				n = (p - ClosestOnSegment(a, b, p)).normalized;
			}
			if (t < 0f)
			{
				if (sweepRadius <= 0f) return false;
				hit = new RaycastHit { point = Vector3.zero, collider = this };
				return true;
			}
			if (t > maxDistance) return false;
			hit = new RaycastHit { point = o + d * t - n * sweepRadius, collider = this };
			return true;
		}

		internal static Vector3 ClosestOnSegment(Vector3 a, Vector3 b, Vector3 p)
		{
			Vector3 ab = b - a;
			float l = Vector3.Dot(ab, ab);
			return l < 1E-12f ? a : a + ab * Mathf.Clamp01(Vector3.Dot(p - a, ab) / l);
		}
	}
}
