using BridgeConstructor;
using TordeRel.Math;
using UnityEngine;

public class BridgeLink : BridgeConstructionElement
{
	public GameObject _lowerPart;

	public GameObject _tunnelPart;

	public GameObject _upperPart;

	private readonly BridgeJoint[] _joints = new BridgeJoint[2];

	private float _lengthInitial;

	private float _z;

	private bool _isValid;

	private bool _isBroken;

	private float _force;

	private float _forceSmooth;

	private float _forceColor;

	private Vector2 _direction;

	private float _stressShown = -1f;

	private Renderer _renderer;

	private MeshFilter _meshFilter;

	public BridgeLinkType LinkType { get; private set; }

	public bool IsTrack { get; private set; }

	public float Mass { get; private set; }

	public bool isValid
	{
		get { return _isValid && this; }
	}

	protected override void Awake()
	{
		base.Awake();
		_renderer = GetComponent<Renderer>();
		_meshFilter = GetComponent<MeshFilter>();
	}

	public void Init(BridgeLinkType type, BridgeJoint j0, BridgeJoint j1, BuildTrackMode isTrack, bool isBuildingUI)
	{
		LinkType = type;
		IsTrack = isTrack == BuildTrackMode.TRACK;
		IsBuildingUIElement = isBuildingUI;
		_joints[0] = j0;
		_joints[1] = j1;
		_lengthInitial = Vector2.Distance(j0.GetOriginalPos(), j1.GetOriginalPos());
		Mass = bridgeController.GetMass(type) * _lengthInitial;
		_z = _transform.position.z;
		j0.AttachLink(this, 0);
		j1.AttachLink(this, 1);
		bridgeController.RegisterLink(this);
		_isValid = true;
		_isBroken = false;
		_InitConstructionElement();
		Destroy(_lowerPart);
		Destroy(_tunnelPart);
		Destroy(_upperPart);
		_lowerPart = _tunnelPart = _upperPart = null;
		if (type == BridgeLinkType.CONCRETE)
		{
			_BuildConcreteParts(j0.GetOriginalPos(), j1.GetOriginalPos());
		}
		else
		{
			_FollowJoints();
		}
		_ApplyMaterial();
	}

	public bool IsValid()
	{
		return isValid;
	}

	public bool IsBroken()
	{
		return _isBroken;
	}

	public override float GetMass()
	{
		return Mass;
	}

	public BridgeJoint GetJoint(int i)
	{
		return _joints[i];
	}

	public Vector2 GetJointPosition(int i)
	{
		return _joints[i].GetCurrentPos();
	}

	public Vector2 GetLengthVector()
	{
		return _joints[1].GetCurrentPos() - _joints[0].GetCurrentPos();
	}

	public Vector2 GetForce(BridgeJoint joint)
	{
		if (_isBroken)
		{
			return Vector2.zero;
		}
		return (joint == _joints[0]) ? (-_force * _direction) : (_force * _direction);
	}

	public int GetCosts()
	{
		float costs;
		switch (LinkType)
		{
		case BridgeLinkType.STEEL_BEAM:
			costs = bridgeController.Steel_Costs;
			break;
		case BridgeLinkType.LIANA:
			costs = bridgeController.Cable_Costs;
			break;
		case BridgeLinkType.CONCRETE:
			costs = bridgeController.Concrete_Costs;
			break;
		default:
			costs = bridgeController.Wood_Costs;
			break;
		}
		return Mathf.RoundToInt(costs * _lengthInitial);
	}

	public BridgeLinkSaveData GetSaveData()
	{
		return new BridgeLinkSaveData(LinkType, _joints[0].GetOriginalPos(), _joints[1].GetOriginalPos(), IsTrack ? BuildTrackMode.TRACK : BuildTrackMode.NONE);
	}

	public bool Approximates(BridgeLinkSaveData data)
	{
		return BridgeLinkSaveDataComparer.HaveSameEnds(_joints[0].GetOriginalPos(), _joints[1].GetOriginalPos(), data.posFrom, data.posTo);
	}

	public bool DoesOverlap(Vector2 from, Vector2 to)
	{
		Vector2 p0 = _joints[0].GetOriginalPos();
		Vector2 p1 = _joints[1].GetOriginalPos();
		float angle = Vector2.Angle(p1 - p0, to - from);
		if (Mathf.Min(angle, 180f - angle) > bridgeController.MinOverlappingLinkAngle)
		{
			return false;
		}
		if (BridgeLinkSaveDataComparer.HaveSameEnds(p0, p1, from, to))
		{
			return true;
		}
		return _LiesInside(from, p0, p1) || _LiesInside(to, p0, p1) || _LiesInside(p0, from, to) || _LiesInside(p1, from, to);
	}

	private bool _LiesInside(Vector2 p, Vector2 a, Vector2 b)
	{
		if (BridgeController.AreJointPositionsTheSame(p, a) || BridgeController.AreJointPositionsTheSame(p, b))
		{
			return false;
		}
		return Vector2Helper.DistanceFromLineSegment(a, b, p) <= bridgeController.MinOverlappingLinkJointDistance;
	}

	public void PhysicsUpdate()
	{
		if (!_isValid || LinkType == BridgeLinkType.CONCRETE)
		{
			return;
		}
		if (_isBroken)
		{
			BridgeController.LimitVelocity(_rigidbody);
			return;
		}
		Vector2 lengthVector = GetLengthVector();
		float length = lengthVector.magnitude;
		_direction = (length > 0f) ? (lengthVector / length) : Vector2.zero;
		_force = bridgeController.ComputeLinkForce(LinkType, _lengthInitial, length);
		_forceSmooth += (_force - _forceSmooth) / bridgeController.LinkForceSmoothFactor;
		_forceColor += (_force - _forceColor) / bridgeController.LinkForceSmoothFactorColor;
		_FollowJoints();
		_UpdateStressColor();
		if (Mathf.Abs(_forceSmooth) > bridgeController.GetBreakForce(LinkType))
		{
			Break();
		}
	}

	public void Break()
	{
		if (_isBroken || !_isValid)
		{
			return;
		}
		_isBroken = true;
		_force = 0f;
		bridgeController._NotifyBridgeLinkBroken();
		_UpdateStressColor();
		EnableRigidbody(true, true);
		_rigidbody.useGravity = true;
		_rigidbody.velocity = BridgeController.CoordWorld((_joints[0].GetVelocity() + _joints[1].GetVelocity()) * 0.5f);
	}

	public void OnSimulationEnabled()
	{
		_force = 0f;
		_forceSmooth = 0f;
		_forceColor = 0f;
		ResetVertexColor();
	}

	public void OnSimulationDisabled()
	{
		ResetVertexColor();
	}

	public void ResetVertexColor()
	{
		_stressShown = -1f;
		_ApplyMaterial();
		_UpdateStressColor();
	}

	public void DetachJoints()
	{
		foreach (BridgeJoint joint in _joints)
		{
			if (joint != null)
			{
				joint.DetachLink(this);
			}
		}
	}

	public void Destroy()
	{
		if (!_isValid)
		{
			return;
		}
		bridgeController.UnregisterLink(this);
		_isValid = false;
		ObjectPoolController.Destroy(gameObject);
	}

	private void OnDestroy()
	{
		if (_isValid && bridgeController != null)
		{
			_isValid = false;
			bridgeController.UnregisterLink(this);
		}
	}

	private void LateUpdate()
	{
		if (_isValid && !_isBroken && LinkType != BridgeLinkType.CONCRETE)
		{
			_FollowJoints();
		}
	}

	private void OnCollisionStay(Collision collision)
	{
		VehicleWheel wheel = collision.collider.GetComponent<VehicleWheel>();
		if (!_isValid || _isBroken || wheel == null || !bridgeController.isSimulationRunning)
		{
			return;
		}
		Vector2 p0 = GetJointPosition(0);
		Vector2 lengthVector = GetLengthVector();
		Vector2 wheelPos = BridgeController.CoordPlane(wheel.transform.position);
		float t = (lengthVector.sqrMagnitude > 0f) ? Mathf.Clamp01(Vector2.Dot(wheelPos - p0, lengthVector) / lengthVector.sqrMagnitude) : 0.5f;
		Vector3 load = BridgeController.CoordWorld(bridgeController.GetGravityAcceleration() * wheel.GetVehicleGameMassPerWheel());
		_joints[0].AddForce_world(load * (1f - t));
		_joints[1].AddForce_world(load * t);
	}

	internal override void _OnSelect()
	{
		_ApplyMaterial();
	}

	internal override void _OnDeselect()
	{
		_ApplyMaterial();
	}

	internal static float PlaceBetween(Transform t, Vector3 from, Vector3 to)
	{
		Vector3 delta = to - from;
		float length = Mathf.Sqrt(delta.x * delta.x + delta.y * delta.y);
		t.position = from;
		t.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(0f - delta.y, 0f - delta.x) * Mathf.Rad2Deg);
		Vector3 scale = t.localScale;
		scale.x = length;
		t.localScale = scale;
		return length;
	}

	private void _FollowJoints()
	{
		_PlaceAtLinkDepth(_transform, _joints[0].transform.position, _joints[1].transform.position);
	}

	private void _PlaceAtLinkDepth(Transform t, Vector3 from, Vector3 to)
	{
		from.z = _z;
		to.z = _z;
		PlaceBetween(t, from, to);
	}

	private void _BuildConcreteParts(Vector2 p0, Vector2 p1)
	{
		float top = BridgeController.TunnelHeight;
		bool hasTunnel = p0.y <= 0f && p1.y >= top;
		_lowerPart = _AddConcretePart(bridgeController.BridgeLinkPrefab_Concrete_Lower, p0.x, p0.y, Mathf.Min(p1.y, 0f));
		if (hasTunnel)
		{
			_tunnelPart = _AddConcretePart(bridgeController.BridgeLinkPrefab_Concrete_Tunnel, p0.x, 0f, top);
		}
		_upperPart = _AddConcretePart(bridgeController.BridgeLinkPrefab_Concrete_Upper, p0.x, hasTunnel ? top : Mathf.Max(p0.y, 0f), p1.y);
	}

	private GameObject _AddConcretePart(GameObject prefab, float x, float yFrom, float yTo)
	{
		if (prefab == null || yTo - yFrom < 0.01f)
		{
			return null;
		}
		GameObject part = (GameObject)Instantiate(prefab);
		part.transform.parent = _transform;
		_PlaceAtLinkDepth(part.transform, BridgeController.CoordWorld(new Vector2(x, yFrom)), BridgeController.CoordWorld(new Vector2(x, yTo)));
		return part;
	}

	private void _ApplyMaterial()
	{
		BridgeLinkMaterialSet materialSet = bridgeController.GetMaterialSet(LinkType, IsTrack);
		if (materialSet == null || !_renderer)
		{
			return;
		}
		Material material = IsBuildingUIElement ? materialSet.buildingUI : (isSelected ? materialSet.selected : ((_stressShown >= 0f) ? materialSet.stress : materialSet.normal));
		if (material)
		{
			_renderer.material = material;
		}
	}

	private void _UpdateStressColor()
	{
		if (!bridgeController.GetShowStress() || _isBroken || IsBuildingUIElement || LinkType == BridgeLinkType.CONCRETE)
		{
			if (_stressShown >= 0f)
			{
				_stressShown = -1f;
				_ApplyMaterial();
			}
			return;
		}
		float stress = Mathf.Clamp01(Mathf.Abs(_forceColor) / bridgeController.GetBreakForce(LinkType));
		if (_stressShown >= 0f && Mathf.Abs(stress - _stressShown) < 0.01f)
		{
			return;
		}
		bool wasShown = _stressShown >= 0f;
		_stressShown = stress;
		if (!wasShown)
		{
			_ApplyMaterial();
		}
		if (!_meshFilter)
		{
			return;
		}
		Mesh mesh = _meshFilter.mesh;
		BridgeLinkVertexData vertexData = bridgeController.GetLinkVertexData(LinkType, IsTrack, mesh.vertices);
		Color color = Color.Lerp(bridgeController.stressColorMin, bridgeController.stressColorMax, stress);
		color.a = bridgeController.stressColorAlpha.Evaluate(stress);
		for (int i = 0; i < vertexData.color.Length; i++)
		{
			vertexData.color[i] = color;
		}
		mesh.colors = vertexData.color;
	}
}
