/*
 * Tests for the exchange between the scene's Bridge and the host. They cover the audio that
 * AndroidHost receives for each toy slot, the result texts that come back to the callbacks, the
 * editor bridge's delayed answers, the bridge tester panel, and the back and Home paths that
 * dismiss Unity. Each test restarts through ExampleHost.Start or Host.StartStory, using editor:
 * false wherever AndroidHost's slots or toyInReach matter. It then drives the scene with Host.Run
 * commands and reads the result from Engine.Render or from the console captured by Host.Console.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class BridgeTests
{
    [Fact]
    public void AndroidHostReceivesTheStorysSlotAudioAndAnswersTheCallback()
    {
        Host.StartStory(editor: false);

        // Resources.Load drops only the last extension, so it would match this file under the path
        // Toy/Slot1.wav. Slot 1 must hold exactly these bytes.
        byte[] slot1 = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Resources/Toy/Slot1.wav.bytes"));
        Assert.Equal(slot1, AndroidHost.GetSlot(1));
        // Slot 2 is only checked for being written, not for its content.
        Assert.NotNull(AndroidHost.GetSlot(2));
        // Page 1 shows only after every upload's callback got Success.
        Assert.True(Host.IsShown("Page1"));
    }

    [Fact]
    public void EditorBridgeAnswersOnlyOnceTheDelayHasPassed()
    {
        ExampleHost.Start(editor: true);
        // The answer must be absent right after the press and present half a second later, so the
        // editor bridge's delay lies between those two times.
        Host.Run("gui 6");
        Assert.DoesNotContain("U2NSetGameMode: Success", Engine.Render());

        Host.Run("wait 0.5");
        Assert.Contains("U2NSetGameMode: Success", Engine.Render());
    }

    [Fact]
    public void AnUnknownResultTextGivesUnexpected()
    {
        ExampleHost.Start(editor: false);
        // With the toy out of reach, the host returns a result text that the bridge does not know,
        // and the callback must report it as Unexpected.
        AndroidHost.toyInReach = false;

        Host.Run("gui 3", "wait 0.1");

        Assert.Contains("U2NPlayAudioFromSlot: Unexpected", Engine.Render());
    }

    [Fact]
    public void BridgeTesterKeepsTheOldSlotOnABadNumberAndItsNativeButtonCannotBePressed()
    {
        ExampleHost.Start(editor: true);
        // The second entry, 12a, is not a number, so the field keeps 12 from the first entry.
        Host.Run("gui 2 12", "gui 2 12a");
        Assert.Contains("TextField 12", Engine.Render());

        // Only the console output of these two presses is captured. The native toggle must log
        // nothing, and the write must still use slot 12.
        string console = Host.Console(() => Host.Run("gui 15", "gui 0"));

        Assert.DoesNotContain("U2NToggleBridgeTester", console);
        Assert.Contains("U2NWriteAudioToSlot slotNumber: 12", console);
    }

    [Fact]
    public void BackSetsRecordModeBeforeDismissing()
    {
        Host.StartStory(editor: false);

        string console = Host.Console(() => Host.Run("send Bridge SystemBackPressed", "wait 0.2"));

        // The setGameMode line must be found, and the dismiss must come after it. Passing the
        // console as the message prints the whole log if either check fails.
        int recordMode = console.IndexOf("host: setGameMode False");
        Assert.True(recordMode >= 0, console);
        Assert.True(console.IndexOf("host: dismissUnity") > recordMode, console);
    }

    [Fact]
    public void HomeButtonGoesBackToTheHostApp()
    {
        Host.StartStory(editor: false);

        Assert.Contains("host: dismissUnity", Host.Console(() => Host.Run("click Home")));
    }
}
