/// <summary>
/// Avatar slot kinds: actor, bottom vehicle and top vehicle.
/// </summary>
public enum AvatarType
{
    actor,
    bottomVehicle,
    topVehicle,
}
