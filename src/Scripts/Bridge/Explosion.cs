using UnityEngine;

public class Explosion : MonoBehaviour
{
	public float radius = 2f;

	public float minImpactSpeed = 6f;

	private Rigidbody _rigidbody;

	private float _lastSpeed;

	public bool isExploded { get; private set; }

	private void Awake()
	{
		_rigidbody = GetComponent<Rigidbody>();
	}

	private void FixedUpdate()
	{
		if (_rigidbody)
		{
			_lastSpeed = _rigidbody.velocity.magnitude;
		}
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (isExploded || collision.collider.isTrigger || _lastSpeed < minImpactSpeed)
		{
			return;
		}
		isExploded = true;
		BridgeController bridgeController = SingletonMonoBehaviour<BridgeController>.Instance;
		bridgeController.PlayVehicleExplodedSound(transform);
		bridgeController.DestroyAllJointsWithinRadius(BridgeController.CoordPlane(transform.position), radius);
	}
}
