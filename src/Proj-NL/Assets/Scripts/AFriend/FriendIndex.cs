using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component has no behaviour.
/// </summary>
public class FriendIndex : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
