/*
 * Applies gravity to one wheel body each fixed step and, while the wheel is grounded, also a share
 * of the parent vehicle's propulsion. Ground contact is a small counter: a collision sets it to 2,
 * and every FixedUpdate lowers it by one after using it, so a wheel stays grounded for two steps
 * after its last contact.
 */
using UnityEngine;

[AddComponentMenu("TordeRel/Bridge/Vehicle/VehicleWheel")]
[RequireComponent(typeof(Rigidbody))]
public class VehicleWheel : MonoBehaviour {
	protected Vehicle _vehicle;
	
	int _GroundContactCount = 0;

	public float Force = 1.0f;
	
	public float ForceFadeInDistance = 0.1f;
	
	public float Radius = 0.1f;
	
	public bool HasGroundContact
	{
		get
		{
			return _GroundContactCount > 0;
		}
		
		set
		{
			if (value)
			{
				_GroundContactCount = 2;
			}
			else
			{
				if (_GroundContactCount > 0)
				{
					_GroundContactCount--;
				}
			}
		}
	}
	
	void Awake()
	{
		_vehicle = transform.parent.GetComponent<Vehicle>();
		if (_vehicle == null)
		{
			_vehicle = transform.parent.parent.GetComponent<Vehicle>();
			if (_vehicle == null)
			{
				Debug.LogError("VehicleWheel without vehicle");
			}
		}
		_vehicle.RegisterWheel(this);
	}

	void OnCollisionStay(Collision collisionInfo)
	{
		HasGroundContact = true; // Set to 2 to keep ground for two frames.
	}
	
	void FixedUpdate()
	{
		Vector2 gravity = BridgeController.Instance.GetGravityAcceleration() * GetComponent<Rigidbody>().mass;
		Vector2 accelPhysics;
		if (HasGroundContact)
		{
			accelPhysics = gravity + _vehicle.GetPropulsion() * GetWheelMassPortion();
		}
		else
		{	
			accelPhysics = gravity;
		}
				
		GetComponent<Rigidbody>().AddForce(BridgeController.CoordWorld(accelPhysics));
		HasGroundContact = false;
	}
	
	public float GetForce(float distance)
	{
		// Force fades in linearly over the first ForceFadeInDistance of overlap. With Radius 0.1,
		// ForceFadeInDistance 0.1 and distance 0.05, d is 0.05 and the result is half of Force; at
		// a distance of Radius or more it is 0.
		float d = Radius - distance;
		
		float force = 0;
		
		if (d > 0)
		{
			if (d > ForceFadeInDistance)
			{
				force = Force;
			}
			else
			{
				force = Force * d / ForceFadeInDistance;
			}
		}
		
		return force;
	}
	
	public float GetVehicleGameMass()
	{
		return _vehicle.VehicleGameMass;
	}
	
	public float GetVehicleGameMassPerWheel()
	{
		return _vehicle.VehicleGameMass * 2 / _vehicle.GetWheelCount();
	}
	
	public float GetWheelMassPortion()
	{
		// The division binds first: a wheel of mass 1 on a body of mass 2 with 4 wheels gives 1 +
		// 0.5 = 1.5.
		return GetComponent<Rigidbody>().mass + _vehicle.GetComponent<Rigidbody>().mass / _vehicle.GetWheelCount();
	}
}
