/*
 * Converts server coordinates to Unity positions by dividing by SizeAcc. Reads the current map's
 * size from the BattleDef for BattleModel's map ID.
 */
using UnityEngine;
using Logic.MathLib;
public class BattleUtil
{
    /// <summary>
    /// Server positions are divided by this factor, so a server position of (250, 400) becomes the
    /// Unity position (2.5, 4, 0).
    /// </summary>
    public const float SizeAcc = 100f;
    public const float petDefualtSpeed = 2.5f;      //  pet标配移动速度
    public const float petAngularVel = 360f;        //  pet标配角速度       
	public const float GRID_SIZE = 0.5f;         //每个格子的宽高/

    public const float petDefualtRadius = 116;		//  pet标配标配半径
    public const int WARNING_WATER_VALUE = 50;			//水箱报警值 

    static readonly Vector2 _vec_zero = Vector2.zero;

    public static bool IsZero(Vector2 vec)
    {
        return vec == _vec_zero;
    }

    public static Vector3 ToClientPos(float x, float y)
    {
        return new Vector3(x / SizeAcc, y / SizeAcc);
    }

    /// <summary>
    /// Fills the passed vector instead of constructing a new one. Vector3 is a struct, so the
    /// argument is a copy and the caller must use the return value.
    /// </summary>
    public static Vector3 ToClientPos(float x, float y, Vector3 result)
    {
		result.Set(x / SizeAcc, y / SizeAcc, 0);
        return result;
    }

    
    public static uint MapWidth
    {
        get
        {
            BattleDef def = GameConfig.GetBattleDef(BattleModel.Instance.mapID);
            // With no BattleDef for the current map ID, 75 is returned; MapHeight falls back the
            // same way.
            if (def != null)
            {
                return def.width;
            }
            return 75;
        }
    }

    public static uint MapHeight
    {
        get
        {
            BattleDef def = GameConfig.GetBattleDef(BattleModel.Instance.mapID);
            if (def != null)
            {
                return def.height;
            }
            return 75;
        }
    }

}
