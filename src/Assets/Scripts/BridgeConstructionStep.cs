/*
 * Describes one link edit, adding or removing the link between posFrom and posTo, and applies it
 * to the bridge controller given at construction when Perform is called; the None action makes
 * Perform do nothing.
 */
using System;
using UnityEngine;

public class BridgeConstructionStep
{
	public BridgeConstructionStep(BridgeController bridgeController)
	{
		this.bridgeController = bridgeController;
	}
	
	public enum Action
	{
		None,
		AddLink,
		RemoveLink,
	}	
	
	public Action action;
	public Vector2 posFrom;
	public Vector2 posTo;
	
	// AddLink
	public BridgeLinkType linkType;
	public BuildTrackMode isTrack;
	
	BridgeController bridgeController;
	
	public void Perform()
	{
		switch(action)
		{
		case Action.AddLink:
			_AddLink();
			break;
		
		case Action.RemoveLink:
			_RemoveLink();
			break;
		}
	}
	
	void _RemoveLink()
	{
		bridgeController.RemoveLink(posFrom, posTo, false);
	}
	
	void _AddLink()
	{
		bridgeController.AddLink(linkType, posFrom, posTo, isTrack, false, false, false);
	}
	
}
