/*
 * Makes the most recently awakened instance reachable statically, with its debug-account switch.
 */
using UnityEngine;

public class RoomDebugMgr : MonoBehaviour
{
	public static RoomDebugMgr Instance;

	public bool IsUseDebugAcc;

	void Awake()
	{
		Instance = this;
	}
}
