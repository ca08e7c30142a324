/*
 * Sends console "script" commands through the base class's Run helper and compares the printed
 * results. Each result line ends with "(binding)" or "(reflection)", naming the path that handled
 * the call. A value set by one Run call is read back by a later one, so state carries across calls
 * within a test.
 */
using System;
using Xunit;

public class ScriptBridgeTests : GameTest
{
    public ScriptBridgeTests()
    {
        // xUnit builds a new instance for each test, so the host boots again before every test.
        ExampleHost.Boot();
    }

    [Fact]
    public void ExampleMethodRunsThroughItsRedirectionAndLogs()
    {
        Assert.Equal("ExampleAPI::ExampleMethod\n=> (void) (binding)\n", Run("script ExampleAPI.ExampleMethod").Replace("\r", ""));
    }

    [Fact]
    public void TextFieldBindingsTakeTheirArgumentsInOrderAndReturnTheirResults()
    {
        Assert.Equal("=> FairyGUI.GTextField (binding)", Run("script GTextField.SetVar name value").Trim());
        // The "name" set on the line above still shows here, next to "count" added now.
        Assert.Contains("{name=value, count=3} (reflection)", Run("script GTextField.SetVar count 3", "script GTextField.FlushVars", "script GTextField.templateVars"));
        // Setting templateVars to "a=b" replaces the earlier variables, so only a=b is read back
        // below.
        Run("script GTextField.templateVars a=b", "script GTextField.strokeColor 1,0,0,0.5", "script GTextField.align Right", "script GTextField.autoSize Shrink");

        Assert.Contains("=> {a=b}", Run("script GTextField.templateVars"));
        Assert.Equal("=> RGBA(1.000, 0.000, 0.000, 0.500) (binding)", Run("script GTextField.strokeColor").Trim());
        Assert.Equal("=> Right (reflection)", Run("script GTextField.align").Trim());
        Assert.Equal("=> Shrink (reflection)", Run("script GTextField.autoSize").Trim());
        // color is never set, so it reads as all zeros.
        Assert.Equal("=> RGBA(0.000, 0.000, 0.000, 0.000) (binding)", Run("script GTextField.color").Trim());
        Assert.Equal("=> FairyGUI.TextFormat (binding)", Run("script GTextField.textFormat").Trim());
    }

    [Fact]
    public void SetSelectionAndRenderModeRunThroughTheirBindings()
    {
        Assert.Contains("(binding)", Run("script GTextInput.SetSelection 2 5"));
        Assert.Equal("=> 2 (reflection)", Run("script GTextInput.selectionStart").Trim());
        Assert.Equal("=> 5 (reflection)", Run("script GTextInput.selectionLength").Trim());

        Assert.Contains("(binding)", Run("script Container.renderMode WorldSpace"));
        Assert.Equal("=> WorldSpace (binding)", Run("script Container.renderMode").Trim());
    }

    [Fact]
    public void ScriptFacingExamplesLogAndFormat()
    {
        Assert.StartsWith("GenericExample::LogTest, and the type of T is System.String", Run("script GenericExample<String>.LogTest"));
        Assert.Equal("=> a=0,b= (reflection)", Run("script GTest<String>.ToString").Trim());
        // Each command prints one line, so index 2 is the ToString output after both fields are
        // set.
        Assert.Equal("=> a=1,b=x (reflection)", Run("script GTest<String>.a 1", "script GTest<String>.b x", "script GTest<String>.ToString").Split('\n')[2].Trim());
    }

    [Fact]
    public void PlatformToolsGiveTheCurrentZoneOffsetAndSaveNothingOffIOS()
    {
        // One of these two zones keeps daylight saving time on any date.
        string zone = TimeZoneInfo.FindSystemTimeZoneById("Europe/London").IsDaylightSavingTime(DateTime.UtcNow) ? "Europe/London" : "Australia/Sydney";
        // Kept so the finally block can put TZ back as it was.
        string saved = Environment.GetEnvironmentVariable("TZ");
        try
        {
            Environment.SetEnvironmentVariable("TZ", zone);
            // Clears cached zone data so that the new TZ takes effect.
            TimeZoneInfo.ClearCachedData();
            // London in summer, for example, gives 3600 seconds.
            int offset = (int)TimeZoneInfo.FindSystemTimeZoneById(zone).GetUtcOffset(DateTime.UtcNow).TotalSeconds;
            Assert.Equal("=> " + offset + " (reflection)", Run("script PlatformTool.GetSecondsFromGMT").Trim());
        }
        finally
        {
            Environment.SetEnvironmentVariable("TZ", saved);
            TimeZoneInfo.ClearCachedData();
        }
        // Only checks that the call returns void through reflection.
        Assert.Equal("=> (void) (reflection)", Run("script PlatformTool.iosSaveImageToPhotosAlbum shot.png").Trim());
    }
}
