/*
 * Drives PlaneManager through the Vuforia stub. Each test boots the example and plays the device
 * with Run commands that start or pause Vuforia, report a pose, set or clear the ground point,
 * tap, step frames or wait. It then checks the log, PlaneManager's mode, the tracker state and
 * whether the model and plane indicator render.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Vuforia;
using Xunit;

public class PlaneManagerTests : GameTest
{
    public PlaneManagerTests()
    {
        ExampleHost.Boot();
    }

    [Fact]
    public void StartHidesTheModelAndVuforiaStartStartsGroundPlane()
    {
        Assert.Equal(PlaneManager.PlaneMode.GROUND, PlaneManager.CurrentPlaneMode);
        Assert.Equal(HitTestMode.AUTOMATIC, Single<PlaneFinderBehaviour>().HitTestMode);
        Assert.False(Shown("Model"));
        Assert.False(GameObject.Find("Model").GetComponent<Collider>().enabled);

        string log = Run("vuforia start", "vuforia pause");
        Assert.Contains("OnVuforiaStarted() called.", log);
        Assert.Contains("PlaneManager.OnTrackerStarted() called.", log);
        Assert.Contains("OnVuforiaPaused(True) called.", log);
        // The stub creates a SmartTerrain on request without starting it, so an active one here
        // means Vuforia's start callbacks started it.
        Assert.True(TrackerManager.Instance.GetTracker<SmartTerrain>().IsActive);
    }

    [Fact]
    public void ADeviceWithoutGroundPlaneIsReportedNotSupported()
    {
        ExampleHost.Boot("--no-ground-plane");
        bool notSupported = false;
        PlaneManager.inst.onNotSupport += () => notSupported = true;

        string log = Run("vuforia start");
        // Without Ground Plane the stub's GetTracker returns null for both trackers, so both are
        // logged and onNotSupport fires.
        Assert.Contains("PositionalDeviceTracker returned null. GroundPlane not supported on this device.", log);
        Assert.Contains("SmartTerrain returned null. GroundPlane not supported on this device.", log);
        Assert.True(notSupported);
    }

    [Fact]
    public void TheIndicatorShowsOnlyOnFramesWithAHitWhileTracking()
    {
        // The stub's automatic hit test fires only on frames that have a ground point, so after
        // "plane none" a single frame is enough to hide the indicator.
        Run("vuforia start", "pose TRACKED NORMAL", "plane 0 0 2", "frames 1");
        Assert.True(Shown("Plane Indicator"));
        Run("plane none", "frames 1");
        Assert.False(Shown("Plane Indicator"));
    }

    /// <summary>
    /// Only the rows marked true show the indicator: TRACKED or EXTENDED_TRACKED with NORMAL info,
    /// or LIMITED with UNKNOWN info.
    /// </summary>
    [Theory]
    [InlineData("EXTENDED_TRACKED NORMAL", true)]
    [InlineData("LIMITED UNKNOWN", true)]
    [InlineData("LIMITED NORMAL", false)]
    [InlineData("TRACKED EXCESSIVE_MOTION", false)]
    [InlineData("NO_POSE UNKNOWN", false)]
    public void TheIndicatorNeedsTrackedAndNormalOrLimitedAndUnknown(string pose, bool shown)
    {
        Run("vuforia start", "pose " + pose, "plane 0 0 2", "frames 1");
        Assert.Equal(shown, Shown("Plane Indicator"));
    }

    [Fact]
    public void InPlacementModeTheIndicatorHidesWhileTouched()
    {
        Run("vuforia start", "pose TRACKED NORMAL", "plane 0 0 2", "script PlaneManager.inst.SetPlacementMode true", "frames 1");
        Assert.True(Shown("Plane Indicator"));
        // Input.touchCount is set directly before one frame runs, so placement mode must hide the
        // indicator on the very frame a touch is down.
        Input.touchCount = 1;
        EngineHost.RunFrame();
        Assert.False(Shown("Plane Indicator"));
    }

    [Fact]
    public void ATapPlacesTheModelOnTheGroundFacingTheCamera()
    {
        int placed = 0;
        PlaneManager.inst.onSet += () => placed++;
        Run("vuforia start", "pose TRACKED NORMAL", "tap 0.5 0 2");

        // The stage moves to the tap point while the model stays at its local origin. The model
        // faces (-0.5, 0, -2), the flat direction from (0.5, 0, 2) back to the origin, divided by
        // its length 2.06, which gives (-0.24, 0, -0.97).
        Transform model = GameObject.Find("Model").transform;
        Assert.Equal("(0.50, 0.00, 2.00)", GameObject.Find("Ground Plane Stage").transform.position.ToString());
        Assert.Equal("(0.00, 0.00, 0.00)", model.localPosition.ToString());
        Assert.Equal("(-0.24, 0.00, -0.97)", model.forward.ToString());
        Assert.True(Shown("Model"));
        Assert.Equal(1, placed);
    }

    [Fact]
    public void TapsOnTheUIWithoutNormalTrackingOrInAnotherModeAreIgnored()
    {
        int placed = 0;
        PlaneManager.inst.onSet += () => placed++;
        // Each tap is refused for a different reason: it lands on the UI, the pose is LIMITED
        // UNKNOWN, or placement mode is on. A bare "tap" gives the finder a null result, which is
        // logged as an error.
        Run("vuforia start", "pose TRACKED NORMAL", "tap ui 1 0 1", "pose LIMITED UNKNOWN", "tap 1 0 1",
            "pose TRACKED NORMAL", "script PlaneManager.inst.SetPlacementMode true", "tap 1 0 1");
        Assert.Equal(0, placed);
        Assert.False(Shown("Model"));
        Assert.Equal("(0.00, 0.00, 0.00)", GameObject.Find("Ground Plane Stage").transform.position.ToString());

        Assert.Contains("Error: Invalid hit test result!", Run("tap"));
    }

    [Fact]
    public void ModesSwitchAndEnableTheFinderOnlyOnTheGround()
    {
        PlaneFinderBehaviour finder = Single<PlaneFinderBehaviour>();
        Run("script PlaneManager.inst.SetMidAirMode true");
        Assert.Equal(PlaneManager.PlaneMode.MIDAIR, PlaneManager.CurrentPlaneMode);
        Assert.False(finder.enabled);
        // Passing false leaves the mode unchanged, and only ground and placement modes enable the
        // plane finder.
        Run("script PlaneManager.inst.SetPlacementMode false", "script PlaneManager.inst.SetGroundMode false");
        Assert.Equal(PlaneManager.PlaneMode.MIDAIR, PlaneManager.CurrentPlaneMode);
        Run("script PlaneManager.inst.SetPlacementMode true");
        Assert.Equal(PlaneManager.PlaneMode.PLACEMENT, PlaneManager.CurrentPlaneMode);
        Assert.True(finder.enabled);
        Run("script PlaneManager.inst.SetGroundMode true");
        Assert.Equal(PlaneManager.PlaneMode.GROUND, PlaneManager.CurrentPlaneMode);
    }

    [Fact]
    public void TenSecondsOfRelocalizingResetTheTrackersAndTheScene()
    {
        // The second RELOCALIZING report must leave the countdown running. Waiting 10.5 seconds
        // passes the limit, and the extra frame afterwards must not reset again.
        Run("vuforia start", "pose TRACKED NORMAL", "tap 0.5 0 2", "pose LIMITED RELOCALIZING", "pose LIMITED RELOCALIZING");
        string log = Run("wait 10.5", "frames 1");

        Assert.Contains("ResetTrackers() called.", log);
        Assert.Contains("ResetScene() called.", log);
        Assert.False(Shown("Model"));
        Assert.Equal("(0.00, 0.00, 0.00)", GameObject.Find("Model").transform.position.ToString());
        Assert.True(TrackerManager.Instance.GetTracker<SmartTerrain>().IsActive);
        Assert.DoesNotContain("ResetTrackers", Run("frames 1"));
    }

    [Fact]
    public void AnotherStatusInfoStopsTheCountdown()
    {
        // The countdown is PlaneManager's private System.Timers.Timer, read by reflection so its
        // Enabled flag can be checked directly.
        System.Timers.Timer timer = (System.Timers.Timer)typeof(PlaneManager).GetField("timer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(PlaneManager.inst);
        Run("pose LIMITED RELOCALIZING");
        Assert.True(timer.Enabled);
        Run("pose TRACKED NORMAL");
        Assert.False(timer.Enabled);
    }

    [Fact]
    public void ResetsRunAloneFromAScript()
    {
        Run("vuforia start", "pose TRACKED NORMAL", "tap 0.5 0 2");
        Assert.Contains("ResetScene() called.", Run("script PlaneManager.inst.ResetScene"));
        Assert.False(Shown("Model"));
        Assert.Contains("ResetTrackers() called.", Run("script PlaneManager.inst.ResetTrackers"));
        Assert.True(TrackerManager.Instance.GetTracker<SmartTerrain>().IsActive);
    }

    [Fact]
    public void AScreenshotIsAPngOfTheScreenInTheEditorFolder()
    {
        Run("vuforia start", "pose TRACKED NORMAL", "plane 0 0 2", "frames 1");
        string log = Run("script PlaneManager.inst.SaveScreenShot");

        string shot = Directory.GetFiles(Path.Combine(Application.dataPath, "ARScreenShot")).Single();
        DateTime now = DateTime.Now;
        Assert.StartsWith("ar_" + now.Year + "_" + now.DayOfYear + "_", Path.GetFileName(shot));
        Assert.EndsWith(".png", shot);
        byte[] png = File.ReadAllBytes(shot);
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
        // Bytes 16 to 23 of a PNG hold the header's width and height, four big-endian bytes each,
        // so this pins the image size. The indicator must be hidden after the shot, and the
        // Android media scan must name the file.
        Assert.Equal(new byte[] { 0, 0, 4, 56, 0, 0, 7, 128 }, png.Skip(16).Take(8));
        Assert.False(Shown("Plane Indicator"));
        Assert.Contains("android.media.MediaScannerConnection.scanFile(", log);
        Assert.Contains(shot, log);
    }

    [Fact]
    public void OnAnIPhoneScreenshotsGoToPersistentData()
    {
        // On IPhonePlayer the shot is written under persistentDataPath instead of the ARScreenShot
        // folder.
        ExampleHost.Boot("--platform", "IPhonePlayer");
        Run("script PlaneManager.inst.SaveScreenShot");
        Assert.Single(Directory.GetFiles(Application.persistentDataPath, "ar_*.png"));
    }
}
