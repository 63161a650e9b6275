using UnityEngine;

public abstract class BridgeConstructionElement : MonoBehaviour
{
	protected Transform _transform;

	protected Rigidbody _rigidbody;

	protected BridgeController bridgeController;

	protected bool isSelected;

	public bool IsBuildingUIElement { get; protected set; }

	protected virtual void Awake()
	{
		_transform = transform;
		_rigidbody = GetComponent<Rigidbody>();
		if (_rigidbody)
		{
			_rigidbody.isKinematic = true;
		}
		bridgeController = SingletonMonoBehaviour<BridgeController>.Instance;
	}

	public abstract float GetMass();

	public void EnableRigidbody(bool enable, bool simulate)
	{
		bool isDynamic = enable && simulate;
		if (!_rigidbody)
		{
			if (!isDynamic)
			{
				return;
			}
			_rigidbody = gameObject.AddComponent<Rigidbody>();
		}
		float mass = GetMass();
		_rigidbody.mass = (mass > 0f) ? mass : 1f;
		_rigidbody.useGravity = false;
		_rigidbody.drag = bridgeController.RigidbodyDragStrength;
		_rigidbody.isKinematic = !isDynamic;
		_rigidbody.velocity = Vector3.zero;
	}

	protected void _InitConstructionElement()
	{
		if (!bridgeController.isSimulationRunning)
		{
			EnableRigidbody(false, false);
		}
	}

	public void Select()
	{
		if (!isSelected)
		{
			isSelected = true;
			_OnSelect();
		}
	}

	public void Deselect()
	{
		if (isSelected)
		{
			isSelected = false;
			_OnDeselect();
		}
	}

	internal virtual void _OnSelect()
	{
	}

	internal virtual void _OnDeselect()
	{
	}
}
