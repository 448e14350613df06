using UnityEngine;

/// <summary>
/// Holds config data for a placed map node, with birthTime 2 and birthMax 10 by default.
/// </summary>
public class MapNode : MonoBehaviour
{
    public usercmd.MapObjectConfigType type;
    public uint landID;
    public uint ballType;
    public float diameter;
    public float birthTime = 2f;
    public float birthMax = 10f;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
