/*
 * MonoBehaviour whose gizmo callback and constructor do nothing.
 */
using UnityEngine;
using Physics;

public class DebugDraw : MonoBehaviour {

	public DebugDraw() {
	
	}


	public void OnDrawGizmos() {
	}
}
