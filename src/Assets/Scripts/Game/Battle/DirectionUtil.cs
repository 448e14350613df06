using UnityEngine;

public static class DirectionUtil
{
    public static int Vec3ToAngle(Vector3 dir)
    {
        return (int)(Mathf.Atan2(dir.x, dir.y) * Mathf.Rad2Deg + 360) % 360;
    }
}
