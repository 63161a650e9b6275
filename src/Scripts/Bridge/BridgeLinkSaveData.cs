using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class BridgeLinkSaveData
{
	public BridgeLinkType linkType;
	public Vector2 posFrom;
	public Vector2 posTo;
	public BuildTrackMode isTrack;

	public BridgeLinkSaveData()
	{
	}

	public BridgeLinkSaveData(BridgeLinkType linkType, Vector2 posFrom, Vector2 posTo, BuildTrackMode isTrack)
	{
		this.linkType = linkType;
		this.posFrom = posFrom;
		this.posTo = posTo;
		this.isTrack = isTrack;
	}

	[ProtoMember(1)]
	private int _linkType
	{
		get { return (int)linkType; }
		set { linkType = (BridgeLinkType)value; }
	}

	[ProtoMember(2)]
	private float _fromX
	{
		get { return posFrom.x; }
		set { posFrom.x = value; }
	}

	[ProtoMember(3)]
	private float _fromY
	{
		get { return posFrom.y; }
		set { posFrom.y = value; }
	}

	[ProtoMember(4)]
	private float _toX
	{
		get { return posTo.x; }
		set { posTo.x = value; }
	}

	[ProtoMember(5)]
	private float _toY
	{
		get { return posTo.y; }
		set { posTo.y = value; }
	}

	[ProtoMember(6)]
	private int _isTrack
	{
		get { return (int)isTrack; }
		set { isTrack = (BuildTrackMode)value; }
	}
}
