/*
 * Actor that follows network position updates through NetMoving each frame until it is disposed.
 */
using UnityEngine;


public class SkillObject : BaseActor {

	public SkillObject () {
	} 
	public override void Update( )
    {
        base.Update();
		if (IsDispose)
			return;
		NetMoving ();
	}
}
