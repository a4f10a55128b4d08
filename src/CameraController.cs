/*
 * Zooms and pans the camera from TouchScript gestures and zoom buttons by moving the cam
 * transform's local position. Local z is the zoom and is clamped between minZoom and maxZoom; x
 * and y are the pan and are clamped to ±panBoundary. Awake scales the pan speeds by screen
 * resolution, and each pan picks a speed between them from the current zoom. The pinch handler is
 * attached in OnEnable, while one-finger panning only works between EnablePan and DisablePan. A
 * pinch also advances tutorial step 2 and clears the editor popup texts.
 */
using UnityEngine;
using TouchScript.Gestures;
using System;
using UnityEngine.Purchasing;

public class CameraController : SceneSingleton<CameraController> 
{
	public ScreenTransformGesture 		ManipulationGesture;
	public ScreenTransformGesture 		oneFingerMoveGesture;
    
    private float                     minZoomPanSpeed;
    private float                     maxZoomPanSpeed;

    [SerializeField]
	private Transform 				  cam;
      
    public float 					  maxReferenceZoomPanSpeed = 0.01f;
	public float					  minReferenceZoomPanSpeed = 0.05f;
	private float					  ZoomSpeed = 15;

	[SerializeField]
	private float 					  maxZoom = -10;
	[SerializeField]
	private float 					  minZoom = -60;
	[SerializeField]
	private float 					  panBoundary = 20f;
	[SerializeField]
	private Vector2 				  referenceResolution = new Vector2(640, 1136);
	[SerializeField]
	private float 					  zoomStep = 10;

    #region initialization`
	/// <summary>
	/// The ratio of reference to actual resolution scales the pan speeds. At the 640x1136 reference
	/// the ratio is (1,1), with magnitude about 1.414, so minZoomPanSpeed is about 0.05*1.414*0.8 ≈
	/// 0.057. At 1280x2272 the magnitude is about 0.707, which halves both speeds.
	/// </summary>
	void Awake() 
	{
		Vector2 			resolution 			 = new Vector2(Screen.width, Screen.height);
		Vector2 			resolutionRatio 	 = new Vector2(referenceResolution.x / resolution.x, referenceResolution.y / resolution.y);
		float 				resolutionBaseline   = resolutionRatio.magnitude;

        minZoomPanSpeed = minReferenceZoomPanSpeed * resolutionBaseline * 0.8f;
        maxZoomPanSpeed = maxReferenceZoomPanSpeed * resolutionBaseline * 0.8f;
    }

    private void OnEnable()
    {
        ManipulationGesture.Transformed += manipulationTransformedHandler;
    }

    private void OnDisable()
    {
        ManipulationGesture.Transformed -= manipulationTransformedHandler;
    }

    public void EnablePan()
    {
        oneFingerMoveGesture.Transformed += OneFingerTransformedHandler;


    }

    public void DisablePan()
    {
        oneFingerMoveGesture.Transformed -= OneFingerTransformedHandler;
    }



	#endregion

	#region Public Methods

    /// <summary>
    /// direction scales zoomStep, so +1 moves 10 units forward and -1 moves 10 back, then z is
    /// clamped. Clamp needs minZoom ≤ maxZoom; with the defaults z stays in [-60, -10].
    /// </summary>
    public void OnZoomPressed(int direction)
    {
        cam.transform.localPosition += Vector3.forward * (zoomStep * direction);
        float zoomMod = Mathf.Clamp(cam.localPosition.z, minZoom, maxZoom);
        cam.localPosition = new Vector3(cam.localPosition.x, cam.localPosition.y, zoomMod);
        print("zoom buton worked");
    }



	#endregion

	#region Private Methods

	private void manipulationTransformedHandler(object sender, EventArgs e)
    {
        // A pinch with DeltaScale 1.1 moves the camera (1.1-1)*15 = 1.5 units forward. A
        // DeltaScale below 1 moves it back.
        cam.transform.localPosition += Vector3.forward * ((ManipulationGesture.DeltaScale - 1) * ZoomSpeed);
        float zoomMod = Mathf.Clamp(cam.localPosition.z, minZoom, maxZoom);
        cam.localPosition = new Vector3(cam.localPosition.x, cam.localPosition.y, zoomMod);

        // With the defaults, zoomAmount is 0 at z=-10 and 1 at z=-60. The speed therefore runs
        // from maxZoomPanSpeed when close to minZoomPanSpeed when far; at z=-35 it is the
        // midpoint.
        var zoomAmount = (Mathf.Abs(cam.localPosition.z) - Mathf.Abs(maxZoom)) / Mathf.Abs(maxZoom - minZoom);
        var zoomSpeed = maxZoomPanSpeed + (minZoomPanSpeed - maxZoomPanSpeed) * zoomAmount;
        // The gesture delta is negated, scaled by the zoom-dependent speed and rotated by the
        // camera's rotation before it is added to the local position.
        var newPos = cam.localPosition + cam.rotation * (-ManipulationGesture.DeltaPosition * zoomSpeed);
        newPos.x = Mathf.Clamp(newPos.x, -panBoundary, panBoundary);
        newPos.y = Mathf.Clamp(newPos.y, -panBoundary, panBoundary);
        cam.localPosition = newPos;

        // used for tutorials
        if (TUTORIALS.tutorial_create_index == 2)
            SceneSingleton<TUTORIALS>.Instance.TUTORIAL_CREATE(2);
		
		SceneSingleton<POP_UP_generic>.Instance.destroy_editor_menu_text();
        SceneSingleton<POP_UP_generic>.Instance.destroy_editor_pallette_text();

    }

    /// <summary>
    /// Works like the pan half of the pinch handler, but reads the one-finger gesture and has no
    /// tutorial or popup side effects.
    /// </summary>
    public void OneFingerTransformedHandler(object sender, EventArgs e)
    {
        var zoomAmount = (Mathf.Abs(cam.localPosition.z) - Mathf.Abs(maxZoom)) / Mathf.Abs(maxZoom - minZoom);
        var zoomSpeed = maxZoomPanSpeed + (minZoomPanSpeed - maxZoomPanSpeed) * zoomAmount;
        var newPos = cam.localPosition + cam.rotation * (-oneFingerMoveGesture.DeltaPosition * zoomSpeed);

        newPos.x = Mathf.Clamp(newPos.x, -panBoundary, panBoundary);
        newPos.y = Mathf.Clamp(newPos.y, -panBoundary, panBoundary);
        cam.localPosition = newPos;
    }

    public void reset_cam_poisition()
    {
        // The reset puts x and y at the origin and z at minZoom + 17, which is -43 with the
        // defaults.
        cam.localPosition = new Vector3(0, 0, minZoom + 17);
        
    }
    #endregion
}
