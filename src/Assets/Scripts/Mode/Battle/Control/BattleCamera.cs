/*
 * Sets up two cameras under one root transform: an orthographic main camera that excludes the
 * "Water" layer, and a background camera that draws only that layer. Update eases the root toward
 * a follow target each frame. _position keeps the last applied root position, which is the start
 * of the next lerp.
 */
using Logic.Core;
using UnityEngine;

public class BattleCamera
{
	private static Camera _camera;
	private Transform _followTarget;
	private Vector3 _position;
	static Camera _bgCamera;
    Transform _cameraRoot;


	public BattleCamera (Transform transform)
	{
        _cameraRoot = transform;
		Vector3 pos = _cameraRoot.localPosition;
		// Centres the root on the map at half of MapWidth and MapHeight, keeping its current z.
		pos.Set ((float)BattleUtil.MapWidth / 2,  (float)BattleUtil.MapHeight / 2, pos.z);
		_cameraRoot.localPosition = pos;

		_camera = transform.FindChild ("MainCamera").GetComponent<Camera> ();
		_camera.clearFlags = CameraClearFlags.Depth;
		_camera.orthographic = true;
        _camera.orthographicSize = (float)UIUtil.SCREEN_HEIGHT / 2 / UIUtil.PIXELS_PER_UNIT * 1.1f;

        // Clears the Water bit, so that layer is drawn only by the background camera created
        // below.
        _camera.cullingMask &= ~LayerMask.GetMask("Water");

       
        _position = new Vector3(transform.position.x, transform.position.y, transform.position.z); 
		_bgCamera = (GameObject.Instantiate (ResourceManager.GetResource (AssetPathUtil.GetPrefab("Model/BGCamera"))) as GameObject).GetComponent<Camera> ();
        _bgCamera.transform.SetParent(_cameraRoot, false);
        _bgCamera.cullingMask = LayerMask.GetMask("Water");
       
        // On SPACE_SURVIVAL maps the background camera keeps its prefab projection. Other maps
        // give it the main camera's orthographic size.
        if (BattleModel.Ins.mapType != MapType.SPACE_SURVIVAL)
        {
            _bgCamera.orthographic = true;
            _bgCamera.orthographicSize = (float)UIUtil.SCREEN_HEIGHT / 2 / UIUtil.PIXELS_PER_UNIT * 1.1f;
        }
    
	}
    
	public Camera Camera {
		get {
			return _camera;
		}
	}

	public void SetfollowTarget (Transform followTarget)
	{
		_followTarget = followTarget;
		if (_followTarget != null) {
			_position.Set (_followTarget.position.x, _followTarget.position.y, _position.z);
		}
	}

	public void UpdateImmediately ()
	{  
		// Snaps with no easing. _followTarget is dereferenced without a check, so it must already
		// be set.
		Vector3 target = _followTarget.position;
		target.z = _position.z;
        _cameraRoot.transform.position = target;
        _position = _cameraRoot.transform.position;
	}

	public void Update ()
	{
		if (_followTarget != null) {
			Vector3 target = _followTarget.position;
			target.z = _position.z;
            // Covers deltaTime*5 of the remaining distance each frame, about 8% at 60 fps, so the
            // camera closes in smoothly and slows near the target.
            _cameraRoot.transform.position = Vector3.Lerp(_position, target, Time.deltaTime * 5);
			
			_position = _cameraRoot.transform.position;
		}
        
	}

	public void OnDestroy ()
	{
        _cameraRoot = null;
		_camera = null;
		_followTarget = null;


	}

}
