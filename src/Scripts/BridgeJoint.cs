/*
 * Models one node of a bridge that links attach to. Each attached link adds half its mass to the
 * joint, and the joint destroys itself once its last link is detached, unless it is grounded.
 * PhysicsUpdate calls _ComputeForce, which sums link forces, clamped drag and gravity into one
 * plane force. It also averages a damped target velocity over the counted links. Grounded joints
 * have their rigidbody disabled and report zero velocity. A joint registers with the controller in
 * Init, which Start calls if nothing else did, and unregisters in _OnDestroy.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BridgeJoint : BridgeConstructionElement
{
	/// <summary>
	/// jointID records which end of the link this joint is; _ComputeForce takes the other end as
	/// the opposite index.
	/// </summary>
	private class _LinkData
	{
		public BridgeLink link;

		public int jointID;
	}

	public static Color gizmoTrackColor;

	public bool Grounded;

	public bool ConcreteBase;

	public TordeRel.TrackBuildType TrackBuildType;

	private List<_LinkData> _brLinks = new List<_LinkData>();

	/// <summary>
	/// Sum of half masses of attached links; the rigidbody mass mirrors it, except when it is zero.
	/// </summary>
	private float _massSum;

	private Vector2 _planePos;

	protected bool _IsInit;

	/// <summary>
	/// When true, _ComputeForce returns zero force and zero velocity for every joint.
	/// </summary>
	public static bool pinAllJoints;

	static BridgeJoint()
	{
		gizmoTrackColor = new Color(1f, 0.3f, 0.2f);
	}

	/// <summary>
	/// Awake must already have set bridgeController, since registration uses it.
	/// </summary>
	public void Init(Vector2 planePos, bool isBuildingUI)
	{
		IsBuildingUIElement = isBuildingUI;
		_planePos = planePos;
		if (isBuildingUI)
		{
			EnableRigidbody(false, false);
		}
		bridgeController.RegisterJoint(this);
		_IsInit = true;
	}

	protected override void Awake()
	{
		base.Awake();
		GetComponent<Renderer>().enabled = true;
		_IsInit = false;
		bridgeController = SingletonMonoBehaviour<BridgeController>.Instance;
	}

	public override float GetMass()
	{
		return _massSum;
	}

	/// <summary>
	/// A non-positive value stores 0 but sets the rigidbody mass to 1 rather than zero, e.g. a sum
	/// of 2 minus a link's half mass of 2 gives 0 and a body mass of 1.
	/// </summary>
	protected void SetMass(float m)
	{
		if (m > 0f)
		{
			_massSum = m;
			if (_rigidbody)
			{
				_rigidbody.mass = _massSum;
			}
		}
		else
		{
			_massSum = 0f;
			if (_rigidbody)
			{
				_rigidbody.mass = 1f;
			}
		}
	}

	public void SetGrounded(bool b)
	{
		// Acts only on a real change; grounding disables the rigidbody of this joint and of the
		// parent's element.
		if (Grounded != b)
		{
			Grounded = b;
			_ChangeGroundedStateDependencies(this, b);
			if (_transform.parent)
			{
				_ChangeGroundedStateDependencies(_transform.parent.gameObject.GetComponent<BridgeConstructionElement>(), b);
			}
		}
	}

	private void _ChangeGroundedStateDependencies(BridgeConstructionElement obj, bool b)
	{
		obj.EnableRigidbody(!b, bridgeController.isSimulationRunning);
	}

	public void AttachLink(BridgeLink link, int jointID)
	{
		_LinkData linkData = new _LinkData();
		linkData.link = link;
		linkData.jointID = jointID;
		_brLinks.Insert(0, linkData);
		// A link of mass 10 adds 5 here.
		SetMass(GetMass() + link.Mass * 0.5f);
	}

	public void DetachLink(BridgeLink link)
	{
		// A link attached more than once makes SingleOrDefault throw.
		_LinkData linkData = _brLinks.SingleOrDefault((_LinkData x) => x.link == link);
		if (linkData == null)
		{
			Debug.LogWarning("Tried to detach unknown link from joint");
			return;
		}
		_brLinks.Remove(linkData);
		SetMass(GetMass() - link.Mass * 0.5f);
		// Grounded anchors survive losing all links; free joints do not.
		if (_brLinks.Count == 0 && !Grounded)
		{
			DestroyMyself();
		}
	}

	public void DestroyMyself()
	{
		ObjectPoolController.Destroy(base.gameObject);
		// Unregisters immediately; a second call from OnDestroy then finds bridgeController null
		// and skips it.
		_OnDestroy();
	}

	public bool IsValid()
	{
		return bridgeController != null && _IsInit;
	}

	public Vector2 GetCurrentPos()
	{
		return BridgeController.CoordPlane(_transform.position);
	}

	public Vector2 GetOriginalPos()
	{
		return _planePos;
	}

	public void SetOriginalPosition(Vector2 position)
	{
		_planePos = position;
		_transform.position = BridgeController.CoordWorld(position);
	}

	internal override void _OnSelect()
	{
		base._OnSelect();
		for (int i = 0; i < _transform.childCount; i++)
		{
			GameObject child = _transform.GetChild(i).gameObject;
			BridgeConstructionElement childElement = child.GetComponent<BridgeConstructionElement>();
			if (childElement)
			{
				childElement._OnSelect();
			}
		}
	}

	internal override void _OnDeselect()
	{
		base._OnDeselect();
		for (int i = 0; i < _transform.childCount; i++)
		{
			GameObject child = _transform.GetChild(i).gameObject;
			BridgeConstructionElement childElement = child.GetComponent<BridgeConstructionElement>();
			if (childElement)
			{
				childElement._OnDeselect();
			}
		}
	}

	public List<BridgeLink> GetLinks()
	{
		List<BridgeLink> list = new List<BridgeLink>();
		foreach (_LinkData brLink in _brLinks)
		{
			// Skips destroyed links, which Unity compares equal to null.
			if (brLink.link != null)
			{
				list.Add(brLink.link);
			}
		}
		return list;
	}

	public void GoToInitialPosition()
	{
		_transform.localPosition = BridgeController.CoordWorld(GetOriginalPos());
		// Velocity is cleared only on non-kinematic bodies.
		if (_rigidbody && !_rigidbody.isKinematic)
		{
			_rigidbody.velocity = new Vector3(0f, 0f, 0f);
		}
	}

	public Vector2 GetVelocity()
	{
		if (Grounded)
		{
			return new Vector2(0f, 0f);
		}
		return BridgeController.CoordPlane(_rigidbody.velocity);
	}

	public void SetVelocity(Vector2 v)
	{
		if (!Grounded)
		{
			_rigidbody.velocity = BridgeController.CoordWorld(v);
		}
	}

	/// <summary>
	/// Example: with damping 2 and a step of 0.02, the factor is exp(-0.04) ≈ 0.961. An axial
	/// relative speed of 1 becomes 0.961, a change of -0.039, which is averaged with the other
	/// links' changes.
	/// </summary>
	protected Vector2 _ComputeForce(out Vector2 newVelocity)
	{
		Vector2 totalForce = new Vector2(0f, 0f);
		if (Grounded || pinAllJoints)
		{
			newVelocity = Vector2.zero;
			return totalForce;
		}
		Vector2 velocity = GetVelocity();
		Vector2 velocityChange = Vector2.zero;
		float linkCount = 0f;
		float dampingFactor = Mathf.Exp(-bridgeController.ExponentialVelocityDamping * Time.fixedDeltaTime);
		foreach (_LinkData brLink in _brLinks)
		{
			BridgeLink link = brLink.link;
			if (link == null || link.IsBroken())
			{
				continue;
			}
			Vector2 force = link.GetForce(this);
			// Slack track links are skipped entirely, so they count toward neither the force nor
			// the velocity average.
			if (link.LinkType == BridgeLinkType.Track && force.sqrMagnitude <= 0f)
			{
				continue;
			}
			// jointID 0 picks end 1 and any other value picks end 0.
			BridgeJoint joint = link.GetJoint((brLink.jointID == 0) ? 1 : 0);
			Vector2 otherVelocity = joint.GetVelocity();
			Vector2 relativeVelocity = velocity - otherVelocity;
			Vector2 axialVelocity = relativeVelocity.Vector2Project(link.GetLengthVector());
			Vector2 lateralVelocity = relativeVelocity - axialVelocity;
			Vector2 dampedAxialVelocity = axialVelocity * dampingFactor;
			Vector2 targetVelocity = otherVelocity + dampedAxialVelocity + lateralVelocity;
			velocityChange += targetVelocity - velocity;
			linkCount += 1f;
			totalForce += force;
		}
		if (_rigidbody)
		{
			// Half the velocity is clamped to ConstantDragMaxVelocity, then doubled again. Below
			// twice the cap the drag is -v·mass·strength. With a speed of 10 and a cap of 3, it is
			// limited to magnitude 6·mass·strength.
			float constantDragMaxVelocity = bridgeController.ConstantDragMaxVelocity;
			Vector3 dragVelocity = _rigidbody.velocity / 2f;
			float magnitude = dragVelocity.magnitude;
			Vector3 clampedDragVelocity = ((magnitude > constantDragMaxVelocity) ? (dragVelocity * (constantDragMaxVelocity / magnitude)) : dragVelocity);
			totalForce += BridgeController.CoordPlane(-clampedDragVelocity * _massSum * bridgeController.ConstantDragStrength * 2f);
		}
		totalForce += bridgeController.GetGravityAcceleration() * _massSum;
		// With no counted links the change stays zero, so the velocity is unchanged.
		if (linkCount > 0f)
		{
			velocityChange /= linkCount;
		}
		newVelocity = velocity + velocityChange;
		return totalForce;
	}

	/// <summary>
	/// Removes only the part of v pointing along dir. For v=(3,1) and dir=(2,0) it gives (0,1);
	/// v=(-3,1) stays as it is.
	/// </summary>
	private void _RemoveVectorDirection(ref Vector2 v, Vector2 dir)
	{
		Vector2 normalized = dir.normalized;
		float f = Vector2.Dot(normalized, v);
		if (f > 0f)
		{
			v -= f * normalized;
		}
	}

	private void Start()
	{
		_InitConstructionElement();
		// Joints that were never given Init take their plan position from the current transform.
		if (!_IsInit)
		{
			Init(GetCurrentPos(), false);
		}
		if (ConcreteBase)
		{
			GetComponent<Renderer>().material = bridgeController.concreteBaseJointMaterial;
		}
		else
		{
			GetComponent<Renderer>().material = bridgeController.jointMaterial;
		}
	}

	private void _ProjectToConstructionPlane()
	{
		// A round trip through plane coordinates drops any off-plane offset.
		_transform.localPosition = BridgeController.CoordWorld(BridgeController.CoordPlane(_transform.localPosition));
	}

	public void AddForce_world(Vector3 forceWorld)
	{
		if (_rigidbody)
		{
			_rigidbody.AddForce(forceWorld);
		}
	}

	public void AddForce_plane(Vector2 forcePlane)
	{
		if (_rigidbody)
		{
			_rigidbody.AddForce(BridgeController.CoordWorld(forcePlane));
		}
	}

	public void PhysicsUpdate()
	{
		if (_rigidbody)
		{
			Vector2 newVelocity;
			// The force is applied first, then the velocity is overwritten. SetVelocity ignores
			// grounded joints.
			Vector2 forcePlane = _ComputeForce(out newVelocity);
			AddForce_plane(forcePlane);
			SetVelocity(newVelocity);
		}
	}

	private void _OnDestroy()
	{
		if (bridgeController != null)
		{
			bridgeController.UnregisterJoint(this);
		}
		bridgeController = null;
		_IsInit = false;
	}

	private void OnDestroy()
	{
		_OnDestroy();
	}

	internal int GetCosts()
	{
		// Grounded joints cost nothing.
		if (Grounded)
		{
			return 0;
		}
		return bridgeController.CostsPerJoint;
	}

	private void OnCollisionEnter()
	{
		SingletonMonoBehaviour<BridgeController>.Instance.PlayCollisionSound(this, "JointCollision");
	}

	private void OnDrawGizmos()
	{
		Vector3 trackGizmoOffset = base.transform.right * 3f;
		// Only grounded joints draw a track line, three units along the transform's right axis:
		// Left to the right side, Right to the left side, and Continue both ways.
		if (!Grounded)
		{
			return;
		}
		switch (TrackBuildType)
		{
		case TordeRel.TrackBuildType.Left:
			Debug.DrawLine(base.transform.position, base.transform.position + trackGizmoOffset, gizmoTrackColor);
			break;
		case TordeRel.TrackBuildType.Right:
			Debug.DrawLine(base.transform.position - trackGizmoOffset, base.transform.position, gizmoTrackColor);
			break;
		case TordeRel.TrackBuildType.Continue:
			Debug.DrawLine(base.transform.position - trackGizmoOffset, base.transform.position + trackGizmoOffset, gizmoTrackColor);
			break;
		}
	}

	public bool isFreeHangingTrackJoint()
	{
		// True only for a free joint with exactly two links, both of them track.
		if (_brLinks.Count != 2 || Grounded)
		{
			return false;
		}
		if (!_brLinks[0].link.IsTrack)
		{
			return false;
		}
		if (!_brLinks[1].link.IsTrack)
		{
			return false;
		}
		return true;
	}
}
