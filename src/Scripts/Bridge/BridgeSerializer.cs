using System;
using System.IO;
using ProtoBuf;

public static class BridgeSerializer
{
	public static bool DeserializeBridge(string fileName, out BridgeSaveData data)
	{
		data = null;
		if (!TordeRel.CloudStorage.CloudStorage.FileExists(fileName))
		{
			return false;
		}
		bool isHintBridge;
		return DeserializeBridge(TordeRel.CloudStorage.CloudStorage.ReadAllBytes(fileName), out data, out isHintBridge);
	}

	public static bool DeserializeBridge(byte[] bytes, out BridgeSaveData data, out bool isHintBridge)
	{
		data = null;
		isHintBridge = false;
		if (bytes == null)
		{
			return false;
		}
		try
		{
			using (MemoryStream stream = new MemoryStream(bytes))
			{
				data = Serializer.Deserialize<BridgeSaveData>(stream);
			}
		}
		catch (Exception)
		{
			return false;
		}
		isHintBridge = data.isHintBridge;
		return true;
	}

	public static void SerializeBridge(string fileName, BridgeSaveData data)
	{
		byte[] bytes = null;
		SerializeBridge(ref bytes, data);
		TordeRel.CloudStorage.CloudStorage.WriteAllBytes(fileName, bytes);
	}

	public static void SerializeBridge(ref byte[] bytes, BridgeSaveData data)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, data);
			bytes = stream.ToArray();
		}
	}
}
