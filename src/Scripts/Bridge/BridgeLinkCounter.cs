public struct BridgeLinkCounter
{
	private int _none;
	private int _wood;
	private int _steel;
	private int _cable;
	private int _concrete;

	public int this[BridgeLinkType type]
	{
		get
		{
			switch (type)
			{
			case BridgeLinkType.WOOD_BEAM: return _wood;
			case BridgeLinkType.STEEL_BEAM: return _steel;
			case BridgeLinkType.LIANA: return _cable;
			case BridgeLinkType.CONCRETE: return _concrete;
			default: return _none;
			}
		}
		set
		{
			switch (type)
			{
			case BridgeLinkType.WOOD_BEAM: _wood = value; break;
			case BridgeLinkType.STEEL_BEAM: _steel = value; break;
			case BridgeLinkType.LIANA: _cable = value; break;
			case BridgeLinkType.CONCRETE: _concrete = value; break;
			default: _none = value; break;
			}
		}
	}

	public void SetZero()
	{
		_none = _wood = _steel = _cable = _concrete = 0;
	}
}
