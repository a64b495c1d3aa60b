using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework.Audio;
using Policy_Debate_Timer;
using Xunit;

public class TimerTests : AppTest
{
    [Fact]
    public void SpeechButtonsLoadTheirDurationsAndStopTheCount()
    {
        Phone.Launch();
        foreach (var (button, start) in new[] { ("btnconstructive", "08:00"), ("btnrebuttal", "05:00"), ("btncrossex", "03:00") })
        {
            // Start is tapped before each speech button, so the display still showing the full
            // duration after 2 seconds proves the button stopped the count.
            Phone.Tap("Start");
            Phone.Tap(button);
            Wait(2);
            Assert.Equal(start, Display);
        }
    }

    [Fact]
    public void StartCountsDownStopHoldsResetRestores()
    {
        Phone.Launch();
        Phone.Tap("btnconstructive");
        Phone.Tap("Start");
        Wait(3);
        Assert.Equal("07:57", Display);
        Phone.Tap("Stop");
        Wait(2);
        Assert.Equal("07:57", Display);
        Phone.Tap("Reset");
        Assert.Equal("08:00", Display);
    }

    [Fact]
    public void ChimeAtZeroAndTheCountStops()
    {
        Phone.Launch();
        Phone.Tap("btncrossex");
        Phone.Tap("Start");
        // Cross-ex is 3:00, or 180 seconds, so the display reaches 00:00 here. The chime is not
        // playing yet and starts only on the next second.
        Wait(180);
        Assert.Equal("00:00", Display);
        Assert.DoesNotContain(Playing(), sound => sound.State == SoundState.Playing);
        Wait(1);
        Assert.Contains(Playing(), sound => sound.State == SoundState.Playing);
        // Five more seconds still show 00:00, so the count does not go below zero.
        Wait(5);
        Assert.Equal("00:00", Display);
    }

    /// <summary>
    /// The sounds that MonoGame's SoundEffect has set playing.
    /// </summary>
    static SoundEffectInstance[] Playing() =>
        ((System.Collections.IEnumerable)typeof(SoundEffect).Assembly.GetType("Microsoft.Xna.Framework.Audio.SoundEffectInstancePool")
            .GetField("_playingInstances", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Cast<SoundEffectInstance>().ToArray();

    [Fact]
    public void EachTeamKeepsItsOwnPrep()
    {
        Phone.Launch();
        Wait(1);
        Assert.Contains("[Aff Prep (05:00)]", Phone.Screen());
        Assert.Contains("[Neg Prep (05:00)]", Phone.Screen());
        Phone.Tap("btnaffprep");
        Phone.Tap("Start");
        Wait(10);
        // 05:00 less 10 seconds is 04:50, and the aff prep label shows the same figure.
        Assert.Equal("04:50", Display);
        Assert.Contains("[Aff Prep (04:50)]", Phone.Screen());
        Phone.Tap("btnnegprep");
        Phone.Tap("Start");
        Wait(20);
        Phone.Tap("btnaffprep");
        // Negative prep ran 20 seconds, from 05:00 to 04:40, while aff prep kept its 04:50.
        Assert.Equal("04:50", Display);
        Assert.Contains("[Neg Prep (04:40)]", Phone.Screen());
    }

    [Fact]
    public void PrepClockStopsAtZero()
    {
        Phone.Launch();
        Phone.Tap("btnaffprep");
        Phone.Tap("Start");
        Wait(10);
        Phone.Tap("Reset");
        Phone.Tap("Start");
        // 305 seconds outlasts the whole prep time, so both the label and the display must hold at
        // 00:00.
        Wait(305);
        Assert.Contains("[Aff Prep (00:00)]", Phone.Screen());
        Assert.Equal("00:00", Display);
    }

    [Fact]
    public void ResetPrepGivesBothTeamsThePrepDuration()
    {
        Phone.Launch();
        Phone.Tap("btnnegprep");
        Phone.Tap("Start");
        Wait(30);
        Phone.Tap("reset prep");
        Wait(1);
        Assert.Equal("05:00", Display);
        Assert.Contains("[Neg Prep (05:00)]", Phone.Screen());
    }

    [Fact]
    public void SetTimesChangesTheDurationsOnly()
    {
        App app = Phone.Launch();
        Phone.Tap("btnconstructive");
        Phone.Tap("Start");
        Wait(1);
        ((MainPage)app.RootFrame.Content).setTimes(10, 6, 4, 7);
        Wait(1);
        // setTimes leaves the running count alone: 08:00 less 2 seconds is 07:58. It stores
        // nothing, yet the next constructive gives 10:00 and "reset prep" gives the fourth
        // argument, 07:00.
        Assert.Equal("07:58", Display);
        Assert.False(IsolatedStorageSettings.ApplicationSettings.Contains("constructive"));
        Phone.Tap("btnconstructive");
        Assert.Equal("10:00", Display);
        Phone.Tap("reset prep");
        Assert.Equal("07:00", Display);
    }
}
