/*
 * Tests that drive the Storytime scene through bridge messages, clicks and timed waits. They then
 * check which objects exist, what texts read, and what the console or Engine.Render shows. They
 * cover the order of slot uploads, page completion against dialog timing, delays and pausing,
 * blocking dialogs for a busy or missing toy, paw buttons, camera fitting, suspension of tappable
 * items, upload retry, the Bluetooth notice and reuse of effect sources. The constructor pins the
 * UI culture, so the English strings in the asserts apply.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class StoryTests
{
    public StoryTests()
    {
        // xUnit builds a new instance for each test, so every test here starts in the invariant
        // culture, whatever culture an earlier test set.
        CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
    }

    [Fact]
    public void SlotsAreWrittenInOrderBeforePage1Shows()
    {
        ExampleHost.Start(editor: true);

        // Both slot writes must appear in the first 4 seconds, slot 1 before slot 2, while Page1
        // only shows somewhere between 4 and 4.5 seconds.
        string console = Host.Console(() => Host.Run("send Bridge StartScene Storytime", "wait 4"));
        Assert.False(Host.IsShown("Page1"));
        Host.Run("wait 0.5");

        Assert.True(Host.IsShown("Page1"));
        int slot1 = console.IndexOf("U2NWriteAudioToSlot slotNumber: 1");
        Assert.True(slot1 >= 0 && console.IndexOf("U2NWriteAudioToSlot slotNumber: 2") > slot1, console);
    }

    [Fact]
    public void NoPageCompletesWhileItsDialogPlays()
    {
        // Page 1 is shown at 4.5 s. Next is still hidden at 6.0 s and shown at 6.5 s, so the
        // dialog ends between those two times.
        Host.StartStory(wait: "wait 4.5");
        Assert.True(Host.IsShown("Page1"));

        Host.Run("wait 1.5");
        Assert.False(Host.IsShown("Next"));

        Host.Run("wait 0.5");
        Assert.True(Host.IsShown("Next"));
    }

    [Fact]
    public void ADialogDelayHoldsThePageUntilDelayPlusClipLength()
    {
        Host.StartStory();
        // After Next, page 2's delay plus its clip must end between 2.2 s and 2.5 s.
        Host.Run("click Next", "wait 2.2");
        Assert.False(Host.IsShown("Next"));

        Host.Run("wait 0.3");
        Assert.True(Host.IsShown("Next"));
    }

    [Fact]
    public void APageDoesNotCompleteWhilePaused()
    {
        Host.StartStory(wait: "wait 4.5");
        // Paused at 4.5 s, page 1 needs at most 2 more seconds (6.5 − 4.5, from the test above).
        // Five paused seconds leave Next hidden and nothing playing, and 2 seconds after resume
        // are enough, so paused time does not count.
        Host.Run("pause", "wait 5");
        Assert.False(Host.IsShown("Next"));
        Assert.DoesNotContain("playing", Engine.Render());

        Host.Run("resume", "wait 2");
        Assert.True(Host.IsShown("Next"));
    }

    [Fact]
    public void WhenTheToyIsBusyThePageTurnsOnceTheCallEnds()
    {
        Host.StartStory();
        // Tapping the toy item starts a toy call, so Next meets a busy toy. When the call ends
        // within 1 s, the dialog closes and page 2 shows, with Next hidden because page 2's dialog
        // has just begun.
        Host.Run("click ToyItem1", "click Next");
        Assert.Equal("Your toy is busy.", Host.TextOf("BlockingDialogMessage"));
        Assert.True(Host.IsShown("Page1"));

        Host.Run("wait 1");

        Assert.False(Host.IsShown("BlockingDialog"));
        Assert.True(Host.IsShown("Page2"));
        Assert.False(Host.IsShown("Next"));
    }

    [Fact]
    public void WithoutAConnectionThePageDoesNotTurn()
    {
        Host.StartStory();
        Host.Run("send Bridge BluetoothDisabled", "click Next");

        Assert.True(Host.IsShown("Page1"));
        Assert.Equal("Toy not found", Host.TextOf("BlockingDialogTitle"));
    }

    [Fact]
    public void PawsTurnPagesButNotWhileABlockingDialogShows()
    {
        Host.StartStory();
        // Connecting and then Next raise a blocking dialog. Connected does not close it, and the
        // blue paw is ignored while it shows.
        Host.Run("send Bridge Connecting", "click Next", "send Bridge Connected", "send Bridge BluePawPressed");
        Assert.True(Host.IsShown("BlockingDialog"));
        Assert.True(Host.IsShown("Page1"));

        Host.Run("click BlockingDialogButton", "send Bridge BluePawPressed");
        Assert.True(Host.IsShown("Page2"));

        // After 3 seconds on page 2, the red paw goes back to page 1.
        Host.Run("wait 3", "send Bridge RedPawPressed");
        Assert.True(Host.IsShown("Page1"));
    }

    [Fact]
    public void TheCameraFitsTheScreensAspect()
    {
        ExampleHost.Start(editor: true);
        // The scene is loaded again before setting the aspect, so the first frame of a fresh
        // camera sees 4:3. The last argument of Assert.Equal compares to three decimal places.
        Application.LoadLevel("Storytime");
        Engine.RunFrame();
        Assert.Equal(5.4f, Object.FindObjectOfType<Camera>().orthographicSize, 3);

        Application.LoadLevel("Storytime");
        Object.FindObjectOfType<Camera>().aspect = 4f / 3f;
        Engine.RunFrame();
        Assert.Equal(7.68f, Object.FindObjectOfType<Camera>().orthographicSize, 3);
    }

    [Fact]
    public void ATappableItemIsSuspendedWhileAToyCallRuns()
    {
        Host.StartStory();
        // Render lines hold the object's name, two spaces, then what each component shows.
        Assert.DoesNotContain("ToyItem1  collider off", Engine.Render());

        Host.Run("click ToyItem1");
        Assert.Contains("ToyItem1  collider off", Engine.Render());

        Host.Run("wait 1");
        Assert.Contains("ToyItem1  particles", Engine.Render());
    }

    [Fact]
    public void AFailedUploadShowsConnectionLostAndItsRetryUploadsAgain()
    {
        Host.StartStory(editor: false);
        // The upload for slot 3 fails with the toy out of reach. The retry button uploads again
        // once the toy is back and closes the dialog.
        AndroidHost.toyInReach = false;
        Host.Run("click Next");
        Assert.Equal("Toy not found", Host.TextOf("BlockingDialogTitle"));
        Assert.Null(AndroidHost.GetSlot(3));

        AndroidHost.toyInReach = true;
        Host.Run("click BlockingDialogButton");

        Assert.NotNull(AndroidHost.GetSlot(3));
        Assert.False(Host.IsShown("BlockingDialog"));
    }

    [Fact]
    public void BluetoothOffShowsTheAlertAndAnyOtherStateClosesIt()
    {
        Host.StartStory();
        Host.Run("send Bridge BluetoothDisabled");
        Assert.Equal("Bluetooth is off", Host.TextOf("NoticeDialogTitle"));

        // Any state other than BluetoothDisabled is expected to close the notice; Connected is the
        // one tried here.
        Host.Run("send Bridge Connected");
        Assert.False(Host.IsShown("NoticeDialog"));
    }

    [Fact]
    public void WhenEveryEffectSourceIsBusyTheOldestIsReused()
    {
        Host.StartStory();
        AudioManager audio = AudioManager.instance;
        // Each clip plays on its own frame. Four clips over three sources end with Music kept and
        // Page1 and Page2 in SfxSource0 and SfxSource1.
        foreach (string clip in new[] { "Audio/Tap", "Audio/Music", "Localized/English/Audio/Page1", "Localized/English/Audio/Page2" })
        {
            audio.PlaySfx(Resources.Load<AudioClip>(clip));
            Engine.RunFrame();
        }

        string screen = Engine.Render();
        Assert.Contains("SfxSource0  playing Page1", screen);
        Assert.Contains("SfxSource1  playing Page2", screen);
        Assert.Contains("SfxSource2  playing Music", screen);
    }
}
