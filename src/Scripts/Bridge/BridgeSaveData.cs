using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class BridgeSaveData
{
	[ProtoMember(1)]
	public List<BridgeLinkSaveData> Links = new List<BridgeLinkSaveData>();

	[ProtoMember(2)]
	public bool isHintBridge;
}
