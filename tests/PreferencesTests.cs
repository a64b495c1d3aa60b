/*
 * Reaches the preferences page through the timer page's "preferences" menu item. Checks what its
 * four boxes show, how typing is filtered, and what Save and Cancel do to the timer page. Also
 * checks that saved durations come back after a new launch.
 */
using System;
using System.Linq;
using Policy_Debate_Timer;
using Xunit;

public class PreferencesTests : AppTest
{
    /// <summary>
    /// The texts of the preferences page's four boxes.
    /// </summary>
    static string[] Boxes() =>
        Phone.Screen().Split(Environment.NewLine).Where(line => line.StartsWith("txt")).Select(line => line.Split(": ")[1]).ToArray();

    [Fact]
    public void PreferencesShowTheCurrentDurations()
    {
        Phone.Launch();
        Phone.Tap("preferences");
        Assert.Equal(new[] { "8", "5", "3", "5" }, Boxes());
    }

    [Fact]
    public void TypingStripsTheListedCharacters()
    {
        Phone.Launch();
        Phone.Tap("preferences");
        Phone.Type("txtconstructives", "1x,2");
        Phone.Type("txtpreptime", "*#,()xX-+ @.3a");
        // "1x,2" becomes "12" and "*#,()xX-+ @.3a" becomes "3a", so only the listed characters are
        // dropped and other letters such as "a" stay.
        Assert.Equal(new[] { "12", "5", "3", "3a" }, Boxes());
    }

    [Fact]
    public void SaveAppliesWholeNumbersAndResetsEveryClock()
    {
        Phone.Launch();
        Phone.Tap("btnaffprep");
        Phone.Tap("Start");
        Wait(10);
        Phone.Tap("preferences");
        Phone.Type("txtconstructives", "12");
        Phone.Type("txtrebuttals", "12a");
        // "12a" is not a whole number and "" is empty, so rebuttal and cross-ex keep their 05:00
        // and 03:00. Constructive becomes 12:00 and both prep clocks go to 06:00, dropping the 10
        // seconds that aff prep had run.
        Phone.Type("txtcrossex", "");
        Phone.Type("txtpreptime", "6");
        Phone.Tap("btnsave");
        Wait(1);
        Assert.Equal("12:00", Display);
        Assert.Contains("[Aff Prep (06:00)]", Phone.Screen());
        Assert.Contains("[Neg Prep (06:00)]", Phone.Screen());
        Phone.Tap("btnrebuttal");
        Assert.Equal("05:00", Display);
        Phone.Tap("btncrossex");
        Assert.Equal("03:00", Display);
    }

    [Fact]
    public void CancelReturnsToTheTimerAsItWas()
    {
        App app = Phone.Launch();
        object timer = app.RootFrame.Content;
        Phone.Tap("btnconstructive");
        Phone.Tap("Start");
        Wait(5);
        Phone.Tap("preferences");
        Phone.Type("txtconstructives", "12");
        Phone.Tap("btncancel");
        Assert.Same(timer, app.RootFrame.Content);
        // Cancel brings back the same page instance, so the running count shows 8:00 less 5
        // seconds, and the typed 12 is not applied.
        Assert.Equal("07:55", Display);
        Phone.Tap("btnconstructive");
        Assert.Equal("08:00", Display);
    }

    [Fact]
    public void SavedDurationsAreReadAtTheNextLaunch()
    {
        Phone.Launch();
        Phone.Tap("preferences");
        Phone.Type("txtconstructives", "12");
        Phone.Tap("btnsave");
        // The new Application made by the next Launch clears the loaded settings, so the 12 can
        // only come from the settings file.
        Phone.Close();
        Phone.Launch();
        Phone.Tap("btnconstructive");
        Assert.Equal("12:00", Display);
    }
}
