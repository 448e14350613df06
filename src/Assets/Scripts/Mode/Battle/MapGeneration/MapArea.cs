/*
 * Scene component holding an area's map object config type and land ID; it has no behaviour of its
 * own.
 */
using UnityEngine;

public class MapArea : MonoBehaviour
{
    public usercmd.MapObjectConfigType type;
    public uint landID;
    

    void Start()
    {
    }
    void Update()
    {

    }
}
