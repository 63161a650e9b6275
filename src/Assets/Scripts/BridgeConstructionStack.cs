/*
 * Records bridge construction steps tagged with group ids and performs them back, newest group
 * first. Add gives each step a fresh id unless a StartGroup call is still open, and
 * PerformLastStep performs and drops every trailing step that shares the newest step's id.
 * Example: Add A gets id 1; StartGroup bumps the id to 2; Add B and Add C get id 2; EndGroup; one
 * PerformLastStep performs C, then B, and leaves A.
 */
using System.Collections.Generic;
using UnityEngine;

public class BridgeConstructionStack
{
	int _currentGroupID = 0;
	int _groupRequestCount = 0;
	List<BridgeConstructionStepWithMetaInfo> _steps = new List<BridgeConstructionStepWithMetaInfo>();
	
	class BridgeConstructionStepWithMetaInfo
	{
		public readonly BridgeConstructionStep step;
		public readonly int groupId;
		
		public BridgeConstructionStepWithMetaInfo(BridgeConstructionStep step, int groupId)
		{
			this.step = step;
			this.groupId = groupId;
		}
		
	}
	
	public int Count
	{
		get
		{
			return _steps.Count;
		}
	}
	
	public void Add(BridgeConstructionStep step)
	{
		if (_groupRequestCount == 0)
		{
			_currentGroupID++;
		}
		
		BridgeConstructionStepWithMetaInfo metaStep = new BridgeConstructionStepWithMetaInfo(step, _currentGroupID);
		
		_steps.Add(metaStep);
	}
	
	public bool PerformLastStep()
	{
		if (_steps.Count > 0)
		{	
			
			int index = _steps.Count - 1;
			int currentGroupID = _steps[index].groupId;
			
			do
			{
				_steps[index].step.Perform();
				_steps.RemoveAt(index);
				
				index--;
			}
			while (index >= 0 && _steps[index].groupId == currentGroupID);
			
			return true;
		}
		else
		{
			return false;
		}
	}

	public void Clear()
	{
		_currentGroupID = 0;
		_groupRequestCount = 0;
		_steps.Clear();
	}
	
	public void StartGroup(bool addToLastGroup = false)
	{
		_groupRequestCount++;
		
		// With addToLastGroup the current id is reused, so the following steps join the previous
		// group. An id of 0, as after construction or Clear, is still bumped, so no added step
		// ever carries 0.
		if (!addToLastGroup || _currentGroupID == 0)
		{
			_currentGroupID++;
		}
	}
	
	public void EndGroup()
	{
		if (_groupRequestCount > 0)
		{
			_groupRequestCount -= 1;
		}
		else
		{
			Debug.LogWarning("_currentGroupID <= 0 ");
		}
	}
	
	public BridgeConstructionStack Clone()
	{
		BridgeConstructionStack stack = new BridgeConstructionStack();
		
		stack._currentGroupID = _currentGroupID;
		stack._groupRequestCount = _groupRequestCount;
		
		for (int i = 0; i < _steps.Count; i++)
		{
			stack._steps.Add(_steps[i]);
		}
		
		return stack;
	}
}
