public enum VehicleId
{
	Car = 1,
	DYNAMIC = Car,
	Truck = 2,
	AIR_PRESSURE = Truck,
	Juggernaut = 3,
	RUBBER_BAND = Juggernaut
}
