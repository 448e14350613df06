/*
 * Polls Unity's Input in the static Update and invokes the static delegate that matches each press
 * or release. Mouse buttons 0, 1 and 2 share their events with the keys Q, W and E, while R and
 * Tab have events of their own. The down and up queries are true only on the frame of the change,
 * so Update must be called every frame.
 */
using UnityEngine;

public class BattleInputManager {
	public delegate void VoidDelegate();
	public static VoidDelegate OnMouseDown = null;
	public static VoidDelegate OnMouseUp = null;
    public static VoidDelegate OnRightMouseDown = null;
    public static VoidDelegate OnRightMouseUp = null;
    public static VoidDelegate OnMidMouseDown = null;
    public static VoidDelegate OnMidMouseUp = null;

    public static VoidDelegate OnFeedDown = null;
    public static VoidDelegate OnFeedUp = null;

    public static VoidDelegate OnCall = null;

	/// <summary>
	/// All the press checks run before the release checks, so a press and a release in the same
	/// frame fire down, then up.
	/// </summary>
	public static void Update() {
		if(Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Q)) {
			if(OnMouseDown != null) {
				OnMouseDown();

			}
		}
		if(Input.GetMouseButtonDown(1) || Input.GetKeyDown(KeyCode.W)) {
			if(OnRightMouseDown != null) {
				OnRightMouseDown();
			}
		}
		if(Input.GetMouseButtonDown(2) || Input.GetKeyDown(KeyCode.E)) {
			if(OnMidMouseDown != null) {
				OnMidMouseDown();
			}
		}
		if(Input.GetMouseButtonUp(0) || Input.GetKeyUp(KeyCode.Q)) {
			if(OnMouseUp != null) {
				OnMouseUp();
			}
		}
		if(Input.GetMouseButtonUp(1) || Input.GetKeyUp(KeyCode.W)) {
			if(OnRightMouseUp != null) {
				OnRightMouseUp();
			}
		}
		if(Input.GetMouseButtonUp(2) || Input.GetKeyUp(KeyCode.E)) {
			if(OnMidMouseUp != null) {
				OnMidMouseUp();
			}
		}
		if(Input.GetKeyDown(KeyCode.R)) {
            if(OnFeedDown != null) {
				OnFeedDown();
			}
		}
		if(Input.GetKeyUp(KeyCode.R)) {
            if(OnFeedUp != null) {
                OnFeedUp();
			}
		}
		if (Input.GetKeyDown(KeyCode.Tab)){
			if (OnCall != null){
				OnCall();
			}
		}
	}


}
