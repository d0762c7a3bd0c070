/// <summary>
/// Marks a vehicle as player-driven (0, the default) or AI-driven (1).
/// </summary>
public enum VehicleMode
{
	Player = 0,
	AICar= 1
}
