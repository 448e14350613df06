/*
 * Pet data holder with no behavior. Each instance gets its own empty costAirDic, while Foods
 * starts null.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetDef
{
	public uint id;

	public float CostAir;

	public float DiveCD;

	public double BaseSize;

	public Dictionary<int, float> costAirDic = new Dictionary<int, float>();

	public List<int> Foods;

	public bool canFeed;
}
