/*
 * Runs a Vuforia Ground Plane scene. Start registers Vuforia and device-tracker callbacks, and
 * SmartTerrain is started once the positional device tracker is active. An interactive hit test in
 * ground mode with normal tracking anchors and shows a single augmentation turned to face the
 * camera. Each automatic hit test records its frame number, and LateUpdate compares that number
 * with the current frame to show or hide the plane indicator. If relocalizing lasts 10 seconds, a
 * System.Timers timer sets a flag, and Update then resets the trackers and the scene on the main
 * thread. It can also capture the AR and UI cameras into a saved PNG.
 */
using UnityEngine;
using FairyGUI;
using Vuforia;
using System.IO;
using System;
using System.Timers;
public class PlaneManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so inst returns the most recently awakened instance,
    /// or null once it is destroyed.
    /// </summary>
    static PlaneManager m_inst;

    // Enumerates all available interactable modes of the scene's augmentations
    public enum PlaneMode
    {
        GROUND,
        MIDAIR,
        PLACEMENT
    }
    /// <summary>
    /// onSet fires only after an augmentation is placed. onNotSupport fires when either tracker is
    /// null at Vuforia start. OnDestroy drops both.
    /// </summary>
    public Action onSet;//设置光标成功
    public Action onNotSupport;//设备不支持Vuforia
    /// <summary>
    /// Static, so the mode outlives this component and is shared by every instance.
    /// </summary>
    public static PlaneMode CurrentPlaneMode = PlaneMode.GROUND;

    [SerializeField]
    PlaneFinderBehaviour planeFinder;

    // Plane, Mid-Air, & Placement Augmentations
    [Header("Plane, Mid-Air, & Placement Augmentations")]
    [SerializeField]
    GameObject planeAugmentation;
    /// <summary>
    /// Updated only by OnDevicePoseStatusChanged. Until the first callback, these starting values
    /// make both tracking properties false.
    /// </summary>
    static TrackableBehaviour.Status StatusCached = TrackableBehaviour.Status.NO_POSE;
    static TrackableBehaviour.StatusInfo StatusInfoCached = TrackableBehaviour.StatusInfo.UNKNOWN;

    // Unsupported Device Dialog constants
    const string UnsupportedDeviceTitle = "Unsupported Device";
    const string UnsupportedDeviceBody = "This device has failed to start the Positional Device Tracker." +
                                         " Please check the list of supported Ground Plane devices on our site: " +
                                         "\n\nhttps://library.vuforia.com/articles/Solution/ground-plane-supported-devices.html";

    // Vuforia objects and properties
    StateManager stateManager;
    SmartTerrain smartTerrain;
    PositionalDeviceTracker positionalDeviceTracker;
    ContentPositioningBehaviour contentPositioningBehaviour;
    AnchorBehaviour planeAnchor;
    AnchorBehaviour midAirAnchor;
    AnchorBehaviour placementAnchor;
    /// <summary>
    /// Time.frameCount never equals -1, so no ground-plane hit is reported before the first
    /// automatic hit test.
    /// </summary>
    int automaticHitTestFrameCount = -1;

    /// <summary>
    /// Ten-second one-shot timer that runs while the pose status is RELOCALIZING. Its Elapsed
    /// handler runs off the main thread, so it only sets timerFinished for Update to act on.
    /// </summary>
    Timer timer;
    bool timerFinished;

    public static PlaneManager inst { get { return m_inst; } }

    public static bool GroundPlaneHitReceived { get; private set; }
    public GameObject item { get { return planeAugmentation; } }
    public static bool TrackingStatusIsTrackedAndNormal
    {
        get
        {
            // For example, TRACKED with RELOCALIZING or LIMITED with NORMAL both give false.
            return (StatusCached == TrackableBehaviour.Status.TRACKED || StatusCached == TrackableBehaviour.Status.EXTENDED_TRACKED) &&
                StatusInfoCached == TrackableBehaviour.StatusInfo.NORMAL;
        }
    }
    public static bool TrackingStatusIsTrackedOrLimited
    {
        get
        {
            // Also accepts LIMITED paired with UNKNOWN, which the stricter property above rejects.
            return ((StatusCached == TrackableBehaviour.Status.TRACKED || StatusCached == TrackableBehaviour.Status.EXTENDED_TRACKED) &&
                    StatusInfoCached == TrackableBehaviour.StatusInfo.NORMAL) ||
                   (StatusCached == TrackableBehaviour.Status.LIMITED && StatusInfoCached == TrackableBehaviour.StatusInfo.UNKNOWN);
        }
    }
    public bool SurfaceIndicatorVisibilityConditionsMet
    {
        get
        {
            // Show plane indicator if tracking is active, ground plane was hit, and one of the following is true:
            //      in ground mode
            //      in placement mode and there are no active screen touches
            return TrackingStatusIsTrackedOrLimited && GroundPlaneHitReceived &&
                   ((CurrentPlaneMode == PlaneMode.GROUND) ||
                    CurrentPlaneMode == PlaneMode.PLACEMENT && Input.touchCount == 0);
        }
    }

    void Awake()
    {
        m_inst = this;
    }
    // Use this for initialization
    void Start()
    {
        // Start for Ground Plane mode
        SetMode(PlaneMode.GROUND);

        // Setup Vuforia Callbacks
        VuforiaARController.Instance.RegisterVuforiaStartedCallback(OnVuforiaStarted);
        VuforiaARController.Instance.RegisterOnPauseCallback(OnVuforiaPaused);
        DeviceTrackerARController.Instance.RegisterTrackerStartedCallback(OnTrackerStarted);
        DeviceTrackerARController.Instance.RegisterDevicePoseStatusChangedCallback(OnDevicePoseStatusChanged);
        //Plane模式下开启Automatic HitTest
        planeFinder.HitTestMode = HitTestMode.AUTOMATIC;

        // Plane Anchor
        planeAnchor = planeAugmentation.GetComponentInParent<AnchorBehaviour>();

        // Make non-visible on start
        EnableRendererColliderCanvas(planeAugmentation.gameObject, false);
        //重定位持续10秒后重置tracker
        timer = new Timer(10000);
        // AutoReset is false, so each Start of the timer fires Elapsed at most once.
        timer.Elapsed += TimerFinished;
        timer.AutoReset = false;
    }

    // Update is called once per frame
    void Update()
    {
        //超时重置tracker数据
        if (timerFinished)
        {
            // Trackers are reset before the scene, and the flag is cleared afterwards, so one
            // elapsed timer causes exactly one reset.
            ResetTrackers();
            ResetScene();
            timerFinished = false;
        }
    }

    void LateUpdate()
    {
        // We set the status in LateUpdate to ensure it occurs after the anchor is placed.
        GroundPlaneHitReceived = automaticHitTestFrameCount == Time.frameCount;
        // Set surface indicator visibility state
        SetSurfaceIndicatorVisible(SurfaceIndicatorVisibilityConditionsMet);
    }
    void OnDestroy()
    {
        m_inst = null;
        onSet = null;
        onNotSupport = null;
        UnityEngine.Debug.Log("OnDestroy() called.");
        // Unregister Vuforia callbacks
        VuforiaARController.Instance.UnregisterVuforiaStartedCallback(OnVuforiaStarted);
        VuforiaARController.Instance.UnregisterOnPauseCallback(OnVuforiaPaused);
        DeviceTrackerARController.Instance.UnregisterTrackerStartedCallback(OnTrackerStarted);
        DeviceTrackerARController.Instance.UnregisterDevicePoseStatusChangedCallback(OnDevicePoseStatusChanged);
        // The timer is created in Start, so it is still null if the component is destroyed before
        // Start ran.
        timer?.Dispose();
    }

    // Called on each Update when in Ground Plane Automatic mode
    public void HandleAutomaticHitTest(HitTestResult result)
    {
        // The hit result itself is ignored. Only the frame number matters, for LateUpdate.
        automaticHitTestFrameCount = Time.frameCount;
    }

    // Called on an interactive hit test
    public void HandleInteractiveHitTest(HitTestResult result)
    {
        // A null result is logged and dropped. Taps that land on FairyGUI UI are ignored, so
        // pressing buttons does not move the model.
        if (result == null)
        {
            UnityEngine.Debug.LogError("Invalid hit test result!");
            return;
        }
        else if(Stage.isTouchOnUI)
        {
            return;
        }
        UnityEngine.Debug.Log("HandleInteractiveHitTest() called.");
        contentPositioningBehaviour = planeFinder.GetComponent<ContentPositioningBehaviour>();
        // With DuplicateStage off, each tap moves the one anchored stage instead of creating a
        // copy.
        contentPositioningBehaviour.DuplicateStage = false;

        // In other modes, or with limited or relocalizing tracking, the tap does nothing and onSet
        // is not raised.
        if (CurrentPlaneMode == PlaneMode.GROUND && TrackingStatusIsTrackedAndNormal)
        {
            contentPositioningBehaviour.AnchorStage = planeAnchor;
            contentPositioningBehaviour.PositionContentAtPlaneAnchor(result);
            EnableRendererColliderCanvas(planeAugmentation.gameObject, true);
            //将模型的位置置为（0,0,0）相对于LocalPosition忽略缩放后的距离
            planeAugmentation.transform.localPosition = Vector3.zero;
            //将模型的forward方向向量置为相机到模型向量的方向，实现自动面向相机的效果
            RotateTowardCamera(planeAugmentation.gameObject);
            onSet?.Invoke();

        }
    }

    // Toggle the state to Ground Plane mode scene augmentations
    public void SetGroundMode(bool active)
    {
        // Passing false does nothing, so only the toggle that turns on changes the mode.
        if (active)
        {
            SetMode(PlaneMode.GROUND);
        }
    }

    // Toggle the state to Mid-Air mode scene augmentations
    public void SetMidAirMode(bool active)
    {
        if (active)
        {
            SetMode(PlaneMode.MIDAIR);

        }
    }

    // Toggle the state to Placement mode scene augmentations
    public void SetPlacementMode(bool active)
    {
        if (active)
        {
            SetMode(PlaneMode.PLACEMENT);
        }
    }

    public void ResetScene()
    {
        UnityEngine.Debug.Log("ResetScene() called.");
        // Moves the model to the world origin, clears its rotation and hides it until the next
        // successful placement.
        planeAugmentation.transform.position = Vector3.zero;
        planeAugmentation.transform.localEulerAngles = Vector3.zero;
        EnableRendererColliderCanvas(planeAugmentation.gameObject, false);
    }

    public void ResetTrackers()
    {
        UnityEngine.Debug.Log("ResetTrackers() called.");
        // Fetches fresh tracker instances, then runs stop, reset and start in that order. Both
        // trackers must be non-null here.
        smartTerrain = TrackerManager.Instance.GetTracker<SmartTerrain>();
        positionalDeviceTracker = TrackerManager.Instance.GetTracker<PositionalDeviceTracker>();
        smartTerrain.Stop();
        positionalDeviceTracker.Reset();
        smartTerrain.Start();
    }

    // Save the current mode and toggle the PlaneFinder
    private void SetMode(PlaneMode mode)
    {
        // Save the current mode
        CurrentPlaneMode = mode;
        // The PlaneFinder is only enabled in Ground Plane or Placement mode
        planeFinder.enabled = (mode == PlaneMode.GROUND || mode == PlaneMode.PLACEMENT);
    }

    /// <summary>
    /// Includes inactive children, so indicator parts disabled in the hierarchy are still switched.
    /// </summary>
    private void SetSurfaceIndicatorVisible(bool isVisible)
    {
        // Enable or disable plane mesh rendering and child canvases
        var renderers = planeFinder.PlaneIndicator.GetComponentsInChildren<Renderer>(true);
        var canvases = planeFinder.PlaneIndicator.GetComponentsInChildren<Canvas>(true);

        foreach (var canvas in canvases)
        {
            canvas.enabled = isVisible;
        }

        foreach (var ren in renderers)
        {
            ren.enabled = isVisible;
        }
    }

    void TimerFinished(System.Object source, ElapsedEventArgs e)
    {
        timerFinished = true;
    }

    void OnVuforiaStarted()
    {
        UnityEngine.Debug.Log("OnVuforiaStarted() called.");
        // Store tracker instances for later use
        stateManager = TrackerManager.Instance.GetStateManager();
        positionalDeviceTracker = TrackerManager.Instance.GetTracker<PositionalDeviceTracker>();
        smartTerrain = TrackerManager.Instance.GetTracker<SmartTerrain>();
        // When either tracker is null, Ground Plane is treated as unsupported, and onNotSupport
        // lets callers react.
        if (positionalDeviceTracker != null && smartTerrain != null)
        {
            if (!positionalDeviceTracker.IsActive)
            {
                UnityEngine.Debug.LogError("The Ground Plane feature requires the Device Tracker to be started. Please enable it in the Vuforia Configuration or start it at runtime through the scripting API.");
                return;
            }

            if (positionalDeviceTracker.IsActive && !smartTerrain.IsActive)
            {
                smartTerrain.Start(); // start Ground Plane
            }
        }
        else
        {
            if (positionalDeviceTracker == null)
            {
                UnityEngine.Debug.Log("PositionalDeviceTracker returned null. GroundPlane not supported on this device.");
            }

            if (smartTerrain == null)
            {
                UnityEngine.Debug.Log("SmartTerrain returned null. GroundPlane not supported on this device.");
            }
            onNotSupport?.Invoke();
        }
    }

    void OnVuforiaPaused(bool paused)
    {
        UnityEngine.Debug.Log("OnVuforiaPaused(" + paused + ") called.");
    }

    void OnTrackerStarted()
    {
        UnityEngine.Debug.Log("PlaneManager.OnTrackerStarted() called.");
        positionalDeviceTracker = TrackerManager.Instance.GetTracker<PositionalDeviceTracker>();
        smartTerrain = TrackerManager.Instance.GetTracker<SmartTerrain>();
        if (positionalDeviceTracker != null && smartTerrain != null)
        {
            if (!positionalDeviceTracker.IsActive)
            {
                UnityEngine.Debug.LogError("The Ground Plane feature requires the Device Tracker to be started. Please enable it in the Vuforia Configuration or start it at runtime through the scripting API.");
                return;
            }

            // Unlike OnVuforiaStarted, null trackers here are skipped silently and onNotSupport is
            // not raised.
            if (!smartTerrain.IsActive)
            {
                smartTerrain.Start(); // start Ground Plane
            }

            UnityEngine.Debug.Log("PositionalDeviceTracker is Active?: " + positionalDeviceTracker.IsActive +
                                  "\nSmartTerrain Tracker is Active?: " + smartTerrain.IsActive);
        }
    }
    void OnDevicePoseStatusChanged(TrackableBehaviour.Status status, TrackableBehaviour.StatusInfo statusInfo)
    {
        UnityEngine.Debug.Log("PlaneManager.OnDevicePoseStatusChanged(" + status + ", " + statusInfo + ")");
        StatusCached = status;
        StatusInfoCached = statusInfo;

        // Any status other than RELOCALIZING stops a running timer. For example, if relocalizing
        // ends after 4 seconds, no reset happens, and a later RELOCALIZING starts a full 10-second
        // countdown again.
        if (statusInfo != TrackableBehaviour.StatusInfo.RELOCALIZING)
        {
            // Reset the timer if relocalization finishes:

            if (timer.Enabled)
            {
                timer.Stop();
            }
        }

        // Start the reset timer while relocalizing:

        switch (statusInfo)
        {
            case TrackableBehaviour.StatusInfo.RELOCALIZING:
                if (!timer.Enabled)
                {
                    timer.Start();
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Rotates the gameobject forward vector toward the position of the camera. Assumes that the
    /// gameobject is already within the correct plane. Typically used to keep augmented objects
    /// forward-facing even while the hit test moves around
    /// </summary>
    public void RotateTowardCamera(GameObject augmentation)
    {
        // Keep Cap Geometry Y coordinate 0 so that the cap indicator stays on the ground plane
        if (VuforiaManager.Instance.ARCameraTransform != null)
        {
            // Zeroing y limits the turn to the vertical axis, so the model stays upright on the
            // plane however high the camera is.
            var lookAtPosition = VuforiaManager.Instance.ARCameraTransform.position - augmentation.transform.position;
            lookAtPosition.y = 0;
            var newRotation = Quaternion.LookRotation(lookAtPosition);
            augmentation.transform.rotation = newRotation;
        }
    }

    public void SaveScreenShot()
    {


        // Any exception during capture, writing or scanning is caught and discarded, so callers
        // get no signal that the save did not happen.
        try
        {
            // Hides the plane indicator so it does not appear in the capture. LateUpdate sets its
            // visibility again on the next frame.
            SetSurfaceIndicatorVisible(false);

            Camera camera = VuforiaManager.Instance.ARCameraTransform.GetComponent<Camera>();
            RenderTexture renderTexture = new RenderTexture(Screen.width, Screen.height, 0);
            renderTexture.depth = 24;
            renderTexture.antiAliasing = 8;

            // The AR camera renders first and the FairyGUI stage camera second into the same
            // texture, so the UI appears over the camera image.
            camera.targetTexture = renderTexture;
            camera.Render();
            camera.targetTexture = null;

            StageCamera.main.targetTexture = renderTexture;
            StageCamera.main.Render();
            StageCamera.main.targetTexture = null;

            // ReadPixels copies from the active RenderTexture, so the texture must be made active
            // before the read.
            RenderTexture.active = renderTexture;

            Texture2D texture2D = new Texture2D(RenderTexture.active.width, RenderTexture.active.height, TextureFormat.ARGB32, false);

            texture2D.ReadPixels(new Rect(0, 0, RenderTexture.active.width, RenderTexture.active.height), 0, 0);

            texture2D.Apply();

            byte[] buffer = texture2D.EncodeToPNG();

            string path = ScreenshotPath();
            // The name uses year, day of year, hour, minute and second without zero padding; for
            // example hour 9, minute 5, second 3 ends in "_9_5_3". Two captures in the same second
            // write to the same file.
            string name = "/ar_" + DateTime.Now.Year + "_" + DateTime.Now.DayOfYear + "_" + DateTime.Now.Hour + "_" + DateTime.Now.Minute + "_" + DateTime.Now.Second + ".png";

            File.WriteAllBytes(path + name, buffer);
            RenderTexture.active = null;

            Destroy(renderTexture);
            Destroy(texture2D);

            // Asks Android's MediaScannerConnection to index the new file so that gallery apps can
            // list it.
            ScanFile(new string[] { path + name });
        }
        catch
        {

        }
    }
    private void ScanFile(string[] path)
    {
        // Goes through the Unity player's current activity, which exists only in an Android
        // player.
        using (var player = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            var currentActivity = player.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
            using (var scanner = new UnityEngine.AndroidJavaObject("android.media.MediaScannerConnection", currentActivity, null))
                scanner.CallStatic("scanFile", currentActivity, path, null, null);
        }
    }
    /// <summary>
    /// Path for save screeen shot.
    /// </summary>
    public string ScreenshotPath()
    {
        string path = "";

        // In the editor, files go under the project's Assets folder. On Android they go to a fixed
        // DCIM folder, and on iOS to persistentDataPath. The folder is created when it does not
        // exist.
        switch (Application.platform)
        {
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.WindowsEditor:
                path = Application.dataPath + "/ARScreenShot";
                break;
            case RuntimePlatform.Android:
                path = "/sdcard/DCIM/ARScreenShot";
                break;
            case RuntimePlatform.IPhonePlayer:
                path = Application.persistentDataPath;
                break;
        }
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        return path;
    }

    public void EnableRendererColliderCanvas(GameObject gameObject, bool enable)
    {
        // Inactive children are included, so a later enable also restores components under
        // disabled objects.
        var renderer = gameObject.GetComponentsInChildren<Renderer>(true);
        var colliders = gameObject.GetComponentsInChildren<Collider>(true);
        var canvas = gameObject.GetComponentsInChildren<Canvas>(true);

        foreach (var r in renderer)
        {
            r.enabled = enable;
        }

        foreach (var c in colliders)
        {
            c.enabled = enable;
        }

        foreach (var c in canvas)
        {
            c.enabled = enable;
        }
    }
}
