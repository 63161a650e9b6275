using System.Collections.Generic;
using UnityEngine;

public class JointMover : MonoBehaviour
{
	public float longPressTime = 0.5f;

	public float maxLongPressMovement = 5f;

	private BridgeJoint _joint;

	private bool _isPressed;

	private bool _isJointPending;

	private float _pressTime;

	private Vector2 _pressPosition;

	private Vector2 _startPosition;

	public bool isInControl { get; private set; }

	private void Update()
	{
		BridgeController bridgeController = SingletonMonoBehaviour<BridgeController>.Instance;
		Ingame ingame = SingletonMonoBehaviour<Ingame>.Instance;
		bool canMove = !bridgeController.isSimulationRunning && ingame.enabled && ingame.currentState == Ingame.State.Edit;
		if (!Input.GetMouseButton(0) || !canMove)
		{
			if (isInControl)
			{
				_Drop(bridgeController, canMove);
			}
			_isPressed = false;
			_joint = null;
			return;
		}

		Vector2 screenPosition = Input.mousePosition;
		if (!_isPressed)
		{
			_isPressed = true;
			_isJointPending = true;
			_pressTime = Time.time;
			_pressPosition = screenPosition;
			return;
		}
		if (_isJointPending)
		{
			// Ingame tests the pointer against the GUI in its Update: read it a frame after the press
			_isJointPending = false;
			_joint = bridgeController.IsMouseOverGUI() ? null : _FindJoint(bridgeController, _pressPosition);
		}
		if (_joint == null)
		{
			return;
		}

		if (!isInControl)
		{
			if ((screenPosition - _pressPosition).magnitude > maxLongPressMovement)
			{
				_joint = null;
			}
			else if (Time.time - _pressTime >= longPressTime)
			{
				isInControl = true;
				_startPosition = _joint.GetOriginalPos();
				bridgeController.CancelBuild();
			}
			return;
		}

		Vector2 position;
		if (bridgeController.inputCtrl.GetGridAlignedPlanePosition(screenPosition, out position)
			&& !BridgeController.AreJointPositionsTheSame(position, _joint.GetOriginalPos())
			&& _CanMoveTo(bridgeController, position))
		{
			_joint.SetOriginalPosition(position);
		}
	}

	private BridgeJoint _FindJoint(BridgeController bridgeController, Vector2 screenPosition)
	{
		Vector2 planePosition;
		if (!bridgeController.inputCtrl.GetPlanePosition(screenPosition, out planePosition))
		{
			return null;
		}
		BridgeJoint nearest = null;
		float nearestDistance = float.PositiveInfinity;
		foreach (BridgeConstructionElement element in bridgeController.GetAllConstructionElements())
		{
			BridgeJoint joint = element as BridgeJoint;
			if (joint == null || !joint.IsValid() || !bridgeController.inputCtrl.IsJointInsideLongPressScreenSelectionRadius(joint.GetOriginalPos(), planePosition))
			{
				continue;
			}
			float distance = Vector2.Distance(joint.GetOriginalPos(), planePosition);
			if (distance < nearestDistance)
			{
				nearest = joint;
				nearestDistance = distance;
			}
		}
		return nearest;
	}

	private BridgeJoint _GetOtherJoint(BridgeLink link)
	{
		return (link.GetJoint(0) == _joint) ? link.GetJoint(1) : link.GetJoint(0);
	}

	private bool _CanMoveTo(BridgeController bridgeController, Vector2 position)
	{
		if (bridgeController.IsJointAtPos(position, _joint))
		{
			return false;
		}
		foreach (BridgeLink link in _joint.GetLinks())
		{
			if (!bridgeController.CanAddLinkAtPosition(link.LinkType, position, false, _joint)
				|| !bridgeController.CanAddLink(link.LinkType, position, _GetOtherJoint(link).GetOriginalPos(), false, link))
			{
				return false;
			}
		}
		return true;
	}

	private void _Drop(BridgeController bridgeController, bool apply)
	{
		isInControl = false;
		Vector2 endPosition = _joint.GetOriginalPos();
		_joint.SetOriginalPosition(_startPosition);
		if (!apply || BridgeController.AreJointPositionsTheSame(endPosition, _startPosition))
		{
			return;
		}

		LevelController levelController = SingletonMonoBehaviour<LevelController>.Instance;
		int moneyLeftBefore = levelController.MoneyLeft;
		List<BridgeLink> links = _joint.GetLinks();
		List<BridgeLinkSaveData> movedLinks = new List<BridgeLinkSaveData>();
		foreach (BridgeLink link in links)
		{
			// the level's rule decides at the new position whether a link is a road
			movedLinks.Add(new BridgeLinkSaveData(link.LinkType, endPosition, _GetOtherJoint(link).GetOriginalPos(), BuildTrackMode.Normal));
		}

		bridgeController.StartUndoGroup();
		foreach (BridgeLink link in links)
		{
			bridgeController.RemoveLink(link, true);
		}
		foreach (BridgeLinkSaveData l in movedLinks)
		{
			bridgeController.AddLink(l.linkType, l.posFrom, l.posTo, l.isTrack, false, true, false);
		}
		bridgeController.EndUndoGroup();

		int moneyLeft = levelController.MoneyLeft;
		if (moneyLeft < 0 && moneyLeft < moneyLeftBefore && !levelController.isFreeBuildModeEnabledInCurrentLevel)
		{
			bridgeController.UndoLastConstructionStep();
			AudioController.Play("BuildError");
		}
		else
		{
			bridgeController.FireBridgeChangedEvent();
			AudioController.Play("BuildLink");
		}
	}
}
