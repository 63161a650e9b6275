public enum BridgeLinkType
{
	NONE = 0,
	None = NONE,
	BASE_NONE = NONE,
	WOOD_BEAM = 1,
	Wood = WOOD_BEAM,
	BASE_DEFAULT = WOOD_BEAM,
	STEEL_BEAM = 2,
	Steel = STEEL_BEAM,
	LIANA = 3,
	Cable = LIANA,
	Hydraulic = LIANA,
	Track = LIANA,
	CONCRETE = 4,
	Concrete = CONCRETE,
	BASE_TUNNEL = CONCRETE
}
