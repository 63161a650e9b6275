using System;

[Serializable]
public struct ProtectedInt
{
	private int _value;

	public bool Get(ref int value)
	{
		value = _value;
		return true;
	}

	public void Set(int value)
	{
		_value = value;
	}
}
