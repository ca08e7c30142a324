// Stand-in for the Vuforia AR SDK and the device's tracking (not the SDK): the members the game's
// scripts call. There is no camera and no real tracking; VuforiaHost plays the device.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    public class VuforiaARController
    {
        internal Action started;
        internal Action<bool> paused;

        public static VuforiaARController Instance { get; internal set; } = new VuforiaARController();

        public void RegisterVuforiaStartedCallback(Action callback) { started += callback; }
        public void UnregisterVuforiaStartedCallback(Action callback) { started -= callback; }
        public void RegisterOnPauseCallback(Action<bool> callback) { paused += callback; }
        public void UnregisterOnPauseCallback(Action<bool> callback) { paused -= callback; }
    }

    public class DeviceTrackerARController
    {
        internal Action trackerStarted;
        internal Action<TrackableBehaviour.Status, TrackableBehaviour.StatusInfo> poseChanged;

        public static DeviceTrackerARController Instance { get; internal set; } = new DeviceTrackerARController();

        public void RegisterTrackerStartedCallback(Action callback) { trackerStarted += callback; }
        public void UnregisterTrackerStartedCallback(Action callback) { trackerStarted -= callback; }
        public void RegisterDevicePoseStatusChangedCallback(Action<TrackableBehaviour.Status, TrackableBehaviour.StatusInfo> callback) { poseChanged += callback; }
        public void UnregisterDevicePoseStatusChangedCallback(Action<TrackableBehaviour.Status, TrackableBehaviour.StatusInfo> callback) { poseChanged -= callback; }
    }

    public class VuforiaRenderer
    {
        public enum FpsHint
        {
            NONE,
            NO_VIDEOBACKGROUND,
            POWEREFFICIENCY,
            FAST
        }

        public static VuforiaRenderer Instance { get; } = new VuforiaRenderer();

        /// <summary>
        /// GetRecommendedFps here ignores the hint flags and only checks for an active
        /// PositionalDeviceTracker. It returns 60 when one is running and 30 otherwise, so a device
        /// without Ground Plane always gets 30. Vuforia's renderer takes the hint into account.
        /// </summary>
        public int GetRecommendedFps(FpsHint flags)
        {
            PositionalDeviceTracker tracker = TrackerManager.Instance.GetTracker<PositionalDeviceTracker>();
            return tracker != null && tracker.IsActive ? 60 : 30;
        }
    }

    public class VuforiaManager
    {
        public static VuforiaManager Instance { get; internal set; } = new VuforiaManager();
        public Transform ARCameraTransform { get; set; }
    }

    public class StateManager
    {
    }

    public class Tracker
    {
        public bool IsActive { get; private set; }

        public bool Start()
        {
            IsActive = true;
            return true;
        }

        public void Stop()
        {
            IsActive = false;
        }
    }

    public class SmartTerrain : Tracker
    {
    }

    public class PositionalDeviceTracker : Tracker
    {
        /// <summary>
        /// Drops the device's tracking history; the tracker keeps running.
        /// </summary>
        public bool Reset()
        {
            // This Reset clears nothing and only reports whether the tracker is active, whereas
            // Vuforia's Reset does discard the tracking state.
            return IsActive;
        }
    }

    public class TrackerManager
    {
        readonly StateManager stateManager = new StateManager();
        readonly Dictionary<Type, Tracker> trackers = new Dictionary<Type, Tracker>();

        public static TrackerManager Instance { get; internal set; } = new TrackerManager();

        public StateManager GetStateManager()
        {
            return stateManager;
        }

        /// <summary>
        /// The same tracker each time; null on a device without Ground Plane.
        /// </summary>
        public T GetTracker<T>() where T : Tracker, new()
        {
            if (!VuforiaHost.GroundPlaneSupported)
            {
                return null;
            }
            if (!trackers.TryGetValue(typeof(T), out Tracker tracker))
            {
                tracker = trackers[typeof(T)] = new T();
                if (tracker is PositionalDeviceTracker)
                {
                    tracker.Start();
                }
            }
            return (T)tracker;
        }
    }

    public class TrackableBehaviour : MonoBehaviour
    {
        public enum Status
        {
            NO_POSE,
            LIMITED,
            DETECTED,
            TRACKED,
            EXTENDED_TRACKED
        }

        public enum StatusInfo
        {
            NORMAL,
            UNKNOWN,
            INITIALIZING,
            EXCESSIVE_MOTION,
            INSUFFICIENT_FEATURES,
            INSUFFICIENT_LIGHT,
            RELOCALIZING
        }
    }

    public class AnchorBehaviour : TrackableBehaviour
    {
    }

    public class HitTestResult
    {
        public HitTestResult(Vector3 position)
        {
            Position = position;
            Rotation = Quaternion.identity;
        }

        public Vector3 Position { get; }
        public Quaternion Rotation { get; }
    }

    public enum HitTestMode
    {
        INTERACTIVE,
        AUTOMATIC
    }

    public class PlaneFinderBehaviour : MonoBehaviour
    {
        public HitTestMode HitTestMode = HitTestMode.INTERACTIVE;
        public GameObject PlaneIndicator;
        public Action<HitTestResult> OnAutomaticHitTest;
        public Action<HitTestResult> OnInteractiveHitTest;

        void Update()
        {
            if (HitTestMode == HitTestMode.AUTOMATIC && VuforiaHost.GroundPoint.HasValue)
            {
                OnAutomaticHitTest?.Invoke(new HitTestResult(VuforiaHost.GroundPoint.Value));
            }
        }
    }

    public class ContentPositioningBehaviour : MonoBehaviour
    {
        public bool DuplicateStage = true;
        public AnchorBehaviour AnchorStage;

        /// <summary>
        /// DuplicateStage is ignored here: the one AnchorStage simply moves to the hit, with the
        /// stub's fixed identity rotation. Vuforia instead creates an anchor at the hit and, with
        /// DuplicateStage set, places a copy of the stage on it.
        /// </summary>
        public void PositionContentAtPlaneAnchor(HitTestResult hitTestResult)
        {
            AnchorStage.transform.position = hitTestResult.Position;
            AnchorStage.transform.rotation = hitTestResult.Rotation;
        }
    }

    /// <summary>
    /// What the host plays: the device starting and pausing Vuforia, the pose it reports, the
    /// ground point its camera sees and the taps on its screen.
    /// </summary>
    public static class VuforiaHost
    {
        public static bool GroundPlaneSupported { get; set; } = true;
        public static Vector3? GroundPoint { get; set; }

        public static void Reset()
        {
            VuforiaARController.Instance = new VuforiaARController();
            DeviceTrackerARController.Instance = new DeviceTrackerARController();
            TrackerManager.Instance = new TrackerManager();
            VuforiaManager.Instance = new VuforiaManager();
            GroundPlaneSupported = true;
            GroundPoint = null;
        }

        public static void Start()
        {
            VuforiaARController.Instance.started?.Invoke();
            DeviceTrackerARController.Instance.trackerStarted?.Invoke();
        }

        public static void Pause(bool paused)
        {
            VuforiaARController.Instance.paused?.Invoke(paused);
        }

        public static void Pose(TrackableBehaviour.Status status, TrackableBehaviour.StatusInfo statusInfo)
        {
            DeviceTrackerARController.Instance.poseChanged?.Invoke(status, statusInfo);
        }

        /// <summary>
        /// A tap reaches each enabled plane finder, with the ground point tapped or null when the
        /// tap finds no plane.
        /// </summary>
        public static void Tap(Vector3? point)
        {
            foreach (PlaneFinderBehaviour finder in UnityEngine.Object.FindObjectsOfType<PlaneFinderBehaviour>())
            {
                if (finder.enabled)
                {
                    finder.OnInteractiveHitTest?.Invoke(point.HasValue ? new HitTestResult(point.Value) : null);
                }
            }
        }
    }
}
