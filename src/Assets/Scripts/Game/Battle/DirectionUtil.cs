using UnityEngine;

public static class DirectionUtil
{
    public static int Vec3ToAngle(Vector3 dir)
    {
        // clockwise from +x, as GuidePlayer.Move and Hero.SetArrowDir measure
        return (int)(-Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg + 360) % 360;
    }
}
