using UnityEngine;
using Vuforia;

/// <summary>
/// This behaviour configures the device's optimal frame rate for the current Vuforia
/// Tracking mode (Model or Image Target tracking).  Currently, Model Targets mode
/// leverages device sensors to track and process movement, yielding better results on
/// devices that have a higher native frame rate.  We recommend setting a target frame
/// rate equal to that reported by Vuforia for the given tracking mode.  For example,
/// Image Targets mode typically requires 30 frames per second, while Model Targets mode
/// requires 60 frames per second on most devices. 
/// </summary>
public class FrameRateSettings : MonoBehaviour
{

    void Start()
    {
        // Register method in the Vuforia started callback.  We must set the target
        // frame rate after Vuforia has started in case the frame rate gets reset by
        // other processes during Vuforia initialization.
        VuforiaARController.Instance.RegisterVuforiaStartedCallback(OnVuforiaStarted);
    }

    void OnVuforiaStarted()
    {
        // Call Vuforia API to get the device's recommended frame rate.  This will be
        // either 30 or 60 frames per second, depending on the current Vuforia tracking
        // mode.
        int recommendedFps = VuforiaRenderer.Instance.GetRecommendedFps(VuforiaRenderer.FpsHint.NONE);

        // Set the device's target frame rate.
        if (Application.targetFrameRate != recommendedFps)
        {
            Debug.Log("Setting frame rate to " + recommendedFps + "fps");
            Application.targetFrameRate = recommendedFps;
        }
    }
}
