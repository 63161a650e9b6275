/*
 * Drives a physics vehicle body: each fixed step adds the bridge controller's gravity scaled by
 * the body mass, then lets the controller clamp the velocity. Its wheels register in their Awake,
 * adding their mass to VehiclePhysicsMass and counting toward GetWheelCount, and each grounded
 * wheel draws a push from GetPropulsion. It also plays collision sounds, reports achievements and
 * finds its Explosion ancestor lazily for isExploded.
 */
using System.Collections.Generic;
using UnityEngine;
using TordeRel;

[AddComponentMenu("TordeRel/Bridge/Vehicle/Vehicle")]
public class Vehicle : MonoBehaviour {
	List<VehicleWheel> _wheels = new List<VehicleWheel>();
	
	public float Speed = 2.0f;
	public float Acceleration = 1.0f;
	public float StartEngineTime = 0.5f;
	
	float _TotalMass = 1.0f;
	float _awakeTime;
	
	public float WheelSuspension = 1.0f;
	
	public float VehicleGameMass { get; set; }

	public float VehiclePhysicsMass
	{
		get
		{
			return _TotalMass;
		}	
		set
		{
			_TotalMass = value;
		}
	}

	public float maxHeight
	{
		get;
		private set;
	}
	
	[SerializeField]
	public bool triggerCheckpointIfExploded = true;
	
	[SerializeField]
	public bool triggerCheckpoints = true;
	
	[SerializeField]
	private bool playCollisionSoundIfExploded = true;

	public bool isExploded
	{
		get
		{
			if (noExplosionObject)
			{
				return false;
			}
			
			if (_explosion == null)
			{
				_explosion = ObsoleteGameObjectHelper.FindFirstInAncestors<Explosion>(this.gameObject);
				if (_explosion == null)
				{
					// Caches the miss, so for a vehicle without an Explosion ancestor the search
					// runs only once.
					noExplosionObject = true;
					return false;
				}
			}
			return _explosion.isExploded;
		}
	}
	
	Explosion _explosion;
	bool noExplosionObject;

	public float currentSpeed
	{
		get
		{
			return GetComponent<Rigidbody>().velocity.magnitude / 2;
		}
	}

	void Awake()
	{
		// The body mass is overwritten with WheelSuspension before the total is seeded, so
		// VehiclePhysicsMass starts at that value and grows with each registered wheel.
		GetComponent<Rigidbody>().mass = WheelSuspension;
		_TotalMass = GetComponent<Rigidbody>().mass;
		_awakeTime = Time.time;
		maxHeight = 0;
	}

	public Vector2 GetPropulsion()
	{
		bool startEngineTimeIsOver = (Time.time - _awakeTime) > StartEngineTime;
		
		// Vehicles in the Dlc2Trains region get propulsion at once; others wait StartEngineTime
		// seconds after Awake. No force is given once currentSpeed reaches Speed.
		if (startEngineTimeIsOver || Dlc2Trains.Instance.IsCurrentRegionOfDlc2Trains())
		{
			if (currentSpeed < Speed)
			{
				Vector2 propulsionDir = BridgeController.CoordPlane(-transform.right);
				// The factor is the x part of the unit plane direction, floored at 0 and raised to
				// decelerateIfClimbing. A direction of (1,0) gives 1 and full Acceleration,
				// (0.6,0.8) gives 0.6 raised to that power, and any leftward direction gives no
				// push.
				float downHillFactor = Mathf.Max(0, Vector2.Dot(propulsionDir.normalized, new Vector2(1.0f, 0.0f)));

				return propulsionDir * (Mathf.Pow(
													downHillFactor, 
													BridgeController.Instance.decelerateIfClimbing) 
												* Acceleration);
			}
		}
		
		return new Vector2(0, 0);
	}	
	
	void FixedUpdate()
	{
		Vector2 gravity = BridgeController.Instance.GetGravityAcceleration() * GetComponent<Rigidbody>().mass;
		Vector3 accelPhysics = BridgeController.CoordWorld(gravity);
						
		GetComponent<Rigidbody>().AddForce(accelPhysics);
		
		BridgeController.LimitVelocity(GetComponent<Rigidbody>());
		if (Dlc1.IsCurrentLevelOfDefaultWorld() && !isExploded)
		{
			maxHeight = Mathf.Max(maxHeight, BridgeController.CoordPlane(GetComponent<Rigidbody>().position).y);
			if (maxHeight >= 5f)
			{
				Achievements.Instance.VehicleFlyingAtLeast5GridUnitsHigh.Report(100f);
			}
		}
	}	
	
	public void RegisterWheel(VehicleWheel wheel)
	{
		_wheels.Add(wheel);
		
		_TotalMass += wheel.GetComponent<Rigidbody>().mass;
	}
	
	public int GetWheelCount()
	{
		return _wheels.Count;
	}	
	
	void OnCollisionEnter(Collision collision)
	{
		if (!collision.collider.isTrigger)
		{
			if (!isExploded || playCollisionSoundIfExploded)
			{
				BridgeController.Instance.PlayCollisionSound(this, "VehicleCollision");
			}
	
			if (BridgeController.Instance.IsEmptyBridge() && SingletonMonoBehaviour<Achievements>.DoesInstanceExist())
			{
				Achievements.Instance.EmptyLevelSimulated.Report(100);
			}
		}		
	}

}
