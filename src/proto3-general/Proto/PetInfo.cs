/*
 * Plain data record for one pet: identity, type, health, heading, velocity, size, skin ids, spawn
 * point, and equipment id and level.
 */
using System.Collections.Generic;
using UnityEngine;

public class PetInfo
{
    //整数
    public uint id;
    //字符串
    public string name;
    //靶子类型
    public uint animalid;
    //在团战模式下的相对位置

    public uint teamDefID;

    /// <summary>
    /// Health starts at 100 until it is set.
    /// </summary>
    public uint curhp=100;

    public float angle;

    public uint sex;
    public Vector2 vel;

    public uint size;
    /// <summary>
    /// Starts as an empty list, so skins can be added without a null check.
    /// </summary>
    public List<uint> skins=new List<uint>();
    public Vector3 bornPos=Vector3.zero;

    public uint equipID;
    public uint equipLevel;
}
