using System.Collections.Generic;
using TordeRel;
using UnityEngine;

public class Checkpoint : MonoBehaviour
{
	private readonly HashSet<Vehicle> _reachedBy = new HashSet<Vehicle>();

	private bool _isPassed;

	private readonly List<GameObject> _effects = new List<GameObject>();

	private void Start()
	{
		BridgeController bridgeController = SingletonMonoBehaviour<BridgeController>.Instance;
		GameObject prefab = bridgeController.checkpointVisualizationPrefab;
		if (_IsFinal(bridgeController))
		{
			prefab = bridgeController.finalCheckpointVisualizationPrefab;
		}
		else if (Easterworld.Instance.IsCurrentRegionOfWorld())
		{
			prefab = bridgeController.easterworldCheckpointVisualizationPrefab;
		}
		else if (Halloweenworld.Instance.IsCurrentRegionOfWorld())
		{
			prefab = bridgeController.halloweenworldCheckpointVisualizationPrefab;
		}
		if (prefab)
		{
			Instantiate(prefab, transform.position, transform.rotation);
		}
	}

	public bool IsPassed()
	{
		return _isPassed;
	}

	public void Reset()
	{
		_reachedBy.Clear();
		_isPassed = false;
		foreach (GameObject effect in _effects)
		{
			Destroy(effect);
		}
		_effects.Clear();
	}

	private void OnTriggerEnter(Collider other)
	{
		Vehicle vehicle = ObsoleteGameObjectHelper.FindFirstInAncestors<Vehicle>(other.gameObject);
		if (_isPassed || vehicle == null || !_Counts(vehicle) || !_reachedBy.Add(vehicle))
		{
			return;
		}

		BridgeController bridgeController = SingletonMonoBehaviour<BridgeController>.Instance;
		if (_reachedBy.Count == 1)
		{
			_SpawnEffect(bridgeController.checkpointReachedEffectPrefab);
		}
		foreach (Vehicle v in bridgeController._vehicles)
		{
			if (v && _Counts(v) && !_reachedBy.Contains(v))
			{
				return;
			}
		}
		_isPassed = true;
		_SpawnEffect(bridgeController.checkpointPassedEffectPrefab);

		if (_IsFinal(bridgeController))
		{
			bridgeController.PlayVehicleReachedGoalSound();
			if (!bridgeController.AllCheckpointsPassed())
			{
				_ShowCheckpointMissedMessage();
			}
		}
	}

	private static bool _Counts(Vehicle vehicle)
	{
		return vehicle.triggerCheckpoints && (!vehicle.isExploded || vehicle.triggerCheckpointIfExploded);
	}

	private bool _IsFinal(BridgeController bridgeController)
	{
		Vector3 spawnPosition;
		Vector3 direction;
		bridgeController.GetSpawn(out spawnPosition, out direction);
		float distance = Vector3.Dot(transform.position, direction);
		foreach (Checkpoint checkpoint in bridgeController.GetCheckpoints())
		{
			if (Vector3.Dot(checkpoint.transform.position, direction) > distance)
			{
				return false;
			}
		}
		return true;
	}

	private void _SpawnEffect(GameObject prefab)
	{
		if (prefab)
		{
			_effects.Add((GameObject)Instantiate(prefab, transform.position, transform.rotation));
		}
	}

	private void _ShowCheckpointMissedMessage()
	{
		Ingame ingame = SingletonMonoBehaviour<Ingame>.Instance;
		if (Winterworld.Instance.IsCurrentRegionOfWorld())
		{
			ingame.ShowWinterworldCheckpointMissedMessageBox();
		}
		else if (Easterworld.Instance.IsCurrentRegionOfWorld())
		{
			ingame.ShowEasterworldCheckpointMissedMessageBox();
		}
		else if (Halloweenworld.Instance.IsCurrentRegionOfWorld())
		{
			ingame.ShowHalloweenworldCheckpointMissedMessageBox();
		}
		else
		{
			ingame.ShowCheckpointMissedMessageBox();
		}
	}
}
