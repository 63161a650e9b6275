// Stand-in of the Unity engine: the plain planar simulation (bodies move in x-y and turn about z; shapes are taken as turned about z, each with its z extent).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class PhysicsWorld
	{
		sealed class Shape
		{
			internal Collider collider;
			internal Rigidbody body;
			internal bool box;
			internal Vector2 c, u, v, h, a, b;
			internal float r, zMin, zMax, xMin, xMax, yMin, yMax;
		}

		sealed class Contact
		{
			internal Collider a, b;
			internal Rigidbody bodyA, bodyB;
			internal bool trigger;
			internal Vector2 normal;
		}

		// Unity's defaults of Rigidbody.angularDrag and maxAngularVelocity.
		const float AngularDrag = 0.05f, MaxAngularVelocity = 7f;

		static Dictionary<long, Contact> _touching = new Dictionary<long, Contact>();

		internal static void Reset() { _touching.Clear(); }

		static bool Dynamic(Rigidbody rb) { return rb != null && !rb.isKinematic; }

		internal static float Inertia(Rigidbody rb)
		{
			bool any = false;
			Bounds all = new Bounds();
			foreach (Collider c in rb.GetComponentsInChildren<Collider>())
			{
				if (c.attachedRigidbody != rb) continue;
				if (!any) all = c.bounds;
				else all.Encapsulate(c.bounds);
				any = true;
			}
			Vector3 s = any ? all.size : Vector3.one;
			return Math.Max(rb.mass * (s.x * s.x + s.y * s.y) / 12f, 1E-04f);
		}

		static int Depth(Transform t)
		{
			int d = 0;
			for (; t._parent != null; t = t._parent) d++;
			return d;
		}

		// Moves a body and turns it about z by dAngle (radians), leaving the world pose of the bodies below it unchanged.
		static void MoveBody(Rigidbody rb, Vector2 dp, float dAngle)
		{
			Transform t = rb.transform;
			List<KeyValuePair<Transform, Pose>> kids = new List<KeyValuePair<Transform, Pose>>();
			foreach (Rigidbody k in rb.GetComponentsInChildren<Rigidbody>())
				if (k != rb) kids.Add(new KeyValuePair<Transform, Pose>(k.transform, new Pose(k.transform.position, k.transform.rotation)));
			t.position += (Vector3)dp;
			if (dAngle != 0f) t.rotation = Quaternion.AngleAxis(dAngle * Mathf.Rad2Deg, Vector3.forward) * t.rotation;
			foreach (KeyValuePair<Transform, Pose> k in kids) { k.Key.position = k.Value.position; k.Key.rotation = k.Value.rotation; }
		}

		struct Pose
		{
			internal Vector3 position;
			internal Quaternion rotation;
			internal Pose(Vector3 p, Quaternion q) { position = p; rotation = q; }
		}

		internal static void Step(float dt)
		{
			List<Rigidbody> bodies = new List<Rigidbody>();
			List<Joint> joints = new List<Joint>();
			foreach (GameObject go in EngineHost._gameObjects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go._components)
				{
					if (c is Rigidbody) bodies.Add((Rigidbody)c);
					else if (c is Joint) joints.Add((Joint)c);
				}
			}
			bodies.Sort((x, y) => Depth(x.transform).CompareTo(Depth(y.transform)));
			Integrate(bodies, dt);
			for (int i = 0; i < 6; i++) foreach (Joint j in joints) SolveJoint(j);
			Dictionary<long, Contact> touching = Collide();
			for (int i = 0; i < 4; i++)
			{
				foreach (Joint j in joints) SolveJoint(j);
				foreach (Contact c in touching.Values) if (!c.trigger) RemoveApproach(c);
			}
			SendMessages(touching);
		}

		// Velocity from gravity and the forces added since the last step, then the pose; writes parents before their children.
		static void Integrate(List<Rigidbody> bodies, float dt)
		{
			foreach (Rigidbody rb in bodies)
			{
				Vector3 v = rb.velocity + rb._acceleration * dt + rb._velocityChange + (rb.useGravity ? Physics.gravity * dt : Vector3.zero);
				rb._acceleration = rb._velocityChange = Vector3.zero;
				if (rb.isKinematic) continue;
				v *= Mathf.Clamp01(1f - rb.drag * dt);
				float w = Mathf.Clamp(rb.angularVelocity.z * Mathf.Clamp01(1f - AngularDrag * dt), -MaxAngularVelocity, MaxAngularVelocity);
				rb.velocity = v;
				rb.angularVelocity = new Vector3(0f, 0f, w);
			}
			List<KeyValuePair<Transform, Pose>> poses = new List<KeyValuePair<Transform, Pose>>();
			foreach (Rigidbody rb in bodies)
			{
				Transform t = rb.transform;
				if (!rb.isKinematic) poses.Add(new KeyValuePair<Transform, Pose>(t, new Pose(t.position + rb.velocity * dt, Quaternion.AngleAxis(rb.angularVelocity.z * dt * Mathf.Rad2Deg, Vector3.forward) * t.rotation)));
			}
			foreach (KeyValuePair<Transform, Pose> p in poses)
			{
				p.Key.position = p.Value.position;
				p.Key.rotation = p.Value.rotation;
			}
		}

		#region Joints

		static Vector2 Perp(Vector2 r, float w) { return new Vector2(-r.y * w, r.x * w); }
		static float Cross(Vector2 a, Vector2 b) { return a.x * b.y - a.y * b.x; }

		// The anchor is the origin of the joint's own body, so only the connected body turns about it.
		static void SolveJoint(Joint j)
		{
			Rigidbody a = j.GetComponent<Rigidbody>(), b = j.connectedBody;
			if (a == null || b != null && !b._gameObject.activeInHierarchy) return;
			Vector3 pa = a.transform.position;
			if (!j._configured)
			{
				j._connectedAnchor = b != null ? b.transform.InverseTransformPoint(pa) : pa;
				j._configured = true;
			}
			Vector3 pb = b != null ? b.transform.TransformPoint(j._connectedAnchor) : j._connectedAnchor;
			float wa = Dynamic(a) ? 1f / a.mass : 0f, wb = Dynamic(b) ? 1f / b.mass : 0f;
			if (wa + wb <= 0f) return;
			float ib = wb > 0f ? 1f / Inertia(b) : 0f;
			Vector2 rb = b != null ? (Vector2)(pb - b.transform.position) : Vector2.zero;
			float k11 = wa + wb + ib * rb.y * rb.y;
			float k12 = -ib * rb.x * rb.y;
			float k22 = wa + wb + ib * rb.x * rb.x;
			float det = k11 * k22 - k12 * k12;
			if (Math.Abs(det) < 1E-12f) return;
			Vector2 err = (Vector2)(pb - pa);
			Vector2 p = new Vector2((k22 * err.x - k12 * err.y) / det, (k11 * err.y - k12 * err.x) / det);
			Vector2 vb = b != null ? (Vector2)b.velocity + Perp(rb, b.angularVelocity.z) : Vector2.zero;
			Vector2 dv = vb - (Vector2)a.velocity;
			Vector2 pv = new Vector2((k22 * dv.x - k12 * dv.y) / det, (k11 * dv.y - k12 * dv.x) / det);
			if (wa > 0f)
			{
				MoveBody(a, p * wa, 0f);
				a.velocity += (Vector3)(pv * wa);
			}
			if (wb > 0f)
			{
				MoveBody(b, -p * wb, -ib * Cross(rb, p));
				b.velocity -= (Vector3)(pv * wb);
				b.angularVelocity -= new Vector3(0f, 0f, ib * Cross(rb, pv));
			}
		}

		static bool Jointed(Rigidbody a, Rigidbody b)
		{
			if (a == null || b == null) return false;
			foreach (Joint j in a.GetComponents<Joint>()) if (j.connectedBody == b) return true;
			foreach (Joint j in b.GetComponents<Joint>()) if (j.connectedBody == a) return true;
			return false;
		}

		#endregion

		#region Contacts

		static Shape MakeShape(Collider col)
		{
			bool isBox;
			Vector3 c, h, a, b;
			Quaternion q;
			float r;
			col.GetShape(out isBox, out c, out q, out h, out a, out b, out r);
			Shape s = new Shape { collider = col, body = col.attachedRigidbody, box = isBox, r = r };
			if (isBox)
			{
				Vector3 u = q * Vector3.right, v = q * Vector3.up, f = q * Vector3.forward;
				s.c = c;
				s.u = ((Vector2)u).normalized;
				s.v = ((Vector2)v).normalized;
				s.h = new Vector2(h.x, h.y);
				float ex = Math.Abs(s.u.x) * h.x + Math.Abs(s.v.x) * h.y, ey = Math.Abs(s.u.y) * h.x + Math.Abs(s.v.y) * h.y;
				float ez = Math.Abs(u.z) * h.x + Math.Abs(v.z) * h.y + Math.Abs(f.z) * h.z;
				s.xMin = c.x - ex; s.xMax = c.x + ex; s.yMin = c.y - ey; s.yMax = c.y + ey;
				s.zMin = c.z - ez; s.zMax = c.z + ez;
			}
			else
			{
				s.a = a;
				s.b = b;
				s.xMin = Math.Min(a.x, b.x) - r; s.xMax = Math.Max(a.x, b.x) + r;
				s.yMin = Math.Min(a.y, b.y) - r; s.yMax = Math.Max(a.y, b.y) + r;
				s.zMin = Math.Min(a.z, b.z) - r; s.zMax = Math.Max(a.z, b.z) + r;
			}
			return s;
		}

		static long Key(Collider a, Collider b)
		{
			int x = a.GetInstanceID(), y = b.GetInstanceID();
			return x < y ? ((long)x << 32) ^ (uint)y : ((long)y << 32) ^ (uint)x;
		}

		static Dictionary<long, Contact> Collide()
		{
			List<Shape> shapes = new List<Shape>();
			foreach (Collider c in Physics.LiveColliders(Physics.AllLayers)) shapes.Add(MakeShape(c));
			shapes.Sort((x, y) => x.xMin.CompareTo(y.xMin));
			Dictionary<long, Contact> touching = new Dictionary<long, Contact>();
			for (int i = 0; i < shapes.Count; i++)
				for (int k = i + 1; k < shapes.Count && shapes[k].xMin <= shapes[i].xMax; k++)
				{
					Shape a = shapes[i], b = shapes[k];
					if (a.yMax < b.yMin || b.yMax < a.yMin || a.zMax < b.zMin || b.zMax < a.zMin) continue;
					if (a.body != null && a.body == b.body) continue;
					bool trigger = a.collider.isTrigger || b.collider.isTrigger;
					if (trigger ? a.body == null && b.body == null : !Dynamic(a.body) && !Dynamic(b.body)) continue;
					if (!trigger && Jointed(a.body, b.body)) continue;
					a = MakeShape(a.collider);
					b = MakeShape(b.collider);
					Vector2 n;
					float depth;
					if (!Touch(a, b, out n, out depth)) continue;
					Contact contact = new Contact { a = a.collider, b = b.collider, bodyA = a.body, bodyB = b.body, trigger = trigger, normal = n };
					touching[Key(a.collider, b.collider)] = contact;
					if (!trigger) Resolve(contact, depth);
				}
			return touching;
		}

		static void Resolve(Contact c, float depth)
		{
			float wa = Dynamic(c.bodyA) ? 1f / c.bodyA.mass : 0f, wb = Dynamic(c.bodyB) ? 1f / c.bodyB.mass : 0f;
			if (wa > 0f) MoveBody(c.bodyA, -c.normal * (depth * wa / (wa + wb)), 0f);
			if (wb > 0f) MoveBody(c.bodyB, c.normal * (depth * wb / (wa + wb)), 0f);
			RemoveApproach(c);
		}

		static void RemoveApproach(Contact c)
		{
			Rigidbody ra = c.bodyA, rb = c.bodyB;
			float wa = Dynamic(ra) ? 1f / ra.mass : 0f, wb = Dynamic(rb) ? 1f / rb.mass : 0f;
			Vector2 va = ra != null ? (Vector2)ra.velocity : Vector2.zero, vb = rb != null ? (Vector2)rb.velocity : Vector2.zero;
			float approach = Vector2.Dot(vb - va, c.normal);
			if (approach >= 0f || wa + wb <= 0f) return;
			float j = -approach / (wa + wb);
			if (wa > 0f) ra.velocity -= (Vector3)(c.normal * (j * wa));
			if (wb > 0f) rb.velocity += (Vector3)(c.normal * (j * wb));
		}

		static bool Touch(Shape a, Shape b, out Vector2 n, out float depth)
		{
			if (!a.box && !b.box) return CapsuleCapsule(a, b, out n, out depth);
			if (!a.box) return CapsuleBox(a, b, out n, out depth);
			if (!b.box)
			{
				bool hit = CapsuleBox(b, a, out n, out depth);
				n = -n;
				return hit;
			}
			return BoxBox(a, b, out n, out depth);
		}

		static bool CapsuleCapsule(Shape a, Shape b, out Vector2 n, out float depth)
		{
			Vector2 pa, pb;
			ClosestSegmentSegment(a.a, a.b, b.a, b.b, out pa, out pb);
			Vector2 d = pb - pa;
			float dist = d.magnitude;
			depth = a.r + b.r - dist;
			n = dist > 1E-06f ? d / dist : Vector2.up;
			return depth > 0f;
		}

		static Vector2 Local(Shape box, Vector2 p) { Vector2 d = p - box.c; return new Vector2(Vector2.Dot(d, box.u), Vector2.Dot(d, box.v)); }

		static float SignedDistance(Shape box, Vector2 p)
		{
			Vector2 l = Local(box, p);
			float dx = Math.Abs(l.x) - box.h.x, dy = Math.Abs(l.y) - box.h.y;
			if (dx <= 0f && dy <= 0f) return Math.Max(dx, dy);
			return new Vector2(Math.Max(dx, 0f), Math.Max(dy, 0f)).magnitude;
		}

		static bool CapsuleBox(Shape cap, Shape box, out Vector2 n, out float depth)
		{
			List<Vector2> candidates = new List<Vector2> { cap.a, cap.b, Collider.ClosestOnSegment(cap.a, cap.b, box.c) };
			Vector2[] corners = Corners(box);
			for (int i = 0; i < 4; i++)
			{
				Vector2 ps, pe;
				ClosestSegmentSegment(cap.a, cap.b, corners[i], corners[(i + 1) % 4], out ps, out pe);
				candidates.Add(ps);
			}
			Vector2 s = candidates[0];
			foreach (Vector2 c in candidates) if (SignedDistance(box, c) < SignedDistance(box, s)) s = c;
			Vector2 l = Local(box, s), q = new Vector2(Mathf.Clamp(l.x, -box.h.x, box.h.x), Mathf.Clamp(l.y, -box.h.y, box.h.y));
			Vector2 nl;
			if (q != l)
			{
				Vector2 d = q - l;
				float dist = d.magnitude;
				depth = cap.r - dist;
				nl = d / dist;
			}
			else if (box.h.x - Math.Abs(l.x) < box.h.y - Math.Abs(l.y))
			{
				nl = new Vector2(-Mathf.Sign(l.x), 0f);
				depth = cap.r + box.h.x - Math.Abs(l.x);
			}
			else
			{
				nl = new Vector2(0f, -Mathf.Sign(l.y));
				depth = cap.r + box.h.y - Math.Abs(l.y);
			}
			n = box.u * nl.x + box.v * nl.y;
			return depth > 0f;
		}

		static Vector2[] Corners(Shape box)
		{
			Vector2 x = box.u * box.h.x, y = box.v * box.h.y;
			return new Vector2[] { box.c - x - y, box.c + x - y, box.c + x + y, box.c - x + y };
		}

		static bool BoxBox(Shape a, Shape b, out Vector2 n, out float depth)
		{
			n = Vector2.up;
			depth = float.MaxValue;
			Vector2 d = b.c - a.c;
			foreach (Vector2 axis in new Vector2[] { a.u, a.v, b.u, b.v })
			{
				float ra = a.h.x * Math.Abs(Vector2.Dot(a.u, axis)) + a.h.y * Math.Abs(Vector2.Dot(a.v, axis));
				float rb = b.h.x * Math.Abs(Vector2.Dot(b.u, axis)) + b.h.y * Math.Abs(Vector2.Dot(b.v, axis));
				float dist = Vector2.Dot(d, axis), overlap = ra + rb - Math.Abs(dist);
				if (overlap <= 0f) return false;
				if (overlap < depth) { depth = overlap; n = dist < 0f ? -axis : axis; }
			}
			return true;
		}

		static void ClosestSegmentSegment(Vector2 p1, Vector2 q1, Vector2 p2, Vector2 q2, out Vector2 c1, out Vector2 c2)
		{
			Vector2 d1 = q1 - p1, d2 = q2 - p2, r = p1 - p2;
			float a = d1.sqrMagnitude, e = d2.sqrMagnitude, f = Vector2.Dot(d2, r), s, t;
			if (a < 1E-12f && e < 1E-12f) { c1 = p1; c2 = p2; return; }
			if (a < 1E-12f) { s = 0f; t = Mathf.Clamp01(f / e); }
			else
			{
				float c = Vector2.Dot(d1, r);
				if (e < 1E-12f) { t = 0f; s = Mathf.Clamp01(-c / a); }
				else
				{
					float b = Vector2.Dot(d1, d2), denom = a * e - b * b;
					s = denom > 1E-12f ? Mathf.Clamp01((b * f - c * e) / denom) : 0f;
					t = (b * s + f) / e;
					if (t < 0f) { t = 0f; s = Mathf.Clamp01(-c / a); }
					else if (t > 1f) { t = 1f; s = Mathf.Clamp01((b - c) / a); }
				}
			}
			c1 = p1 + d1 * s;
			c2 = p2 + d2 * t;
		}

		#endregion

		#region Messages

		static void SendMessages(Dictionary<long, Contact> touching)
		{
			Dictionary<long, Contact> before = _touching;
			_touching = touching;
			foreach (KeyValuePair<long, Contact> pair in touching)
			{
				Contact c = pair.Value;
				string phase = before.ContainsKey(pair.Key) ? "Stay" : "Enter";
				Notify(c, c.a, c.b, phase);
				Notify(c, c.b, c.a, phase);
			}
			foreach (KeyValuePair<long, Contact> pair in before)
			{
				if (touching.ContainsKey(pair.Key)) continue;
				Contact c = pair.Value;
				Notify(c, c.a, c.b, "Exit");
				Notify(c, c.b, c.a, "Exit");
			}
		}

		static void Notify(Contact c, Collider self, Collider other, string phase)
		{
			if (!self || !other) return;
			string message = c.trigger ? "OnTrigger" + phase : "OnCollision" + phase;
			object arg = c.trigger ? (object)other : new Collision { collider = other };
			GameObject go = self.gameObject;
			Rigidbody body = self.attachedRigidbody;
			Deliver(go, message, arg);
			if (body != null && body.gameObject != go) Deliver(body.gameObject, message, arg);
		}

		static void Deliver(GameObject go, string message, object arg)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component comp in go._components.ToArray())
			{
				MonoBehaviour mb = comp as MonoBehaviour;
				if (mb != null && !mb._destroyed) mb.Send(message, arg);
			}
		}

		#endregion
	}
}
