/*
 * Launches the app and checks that the root frame shows MainPage, whose screen lists the title
 * texts, a zeroed clock, the five timer buttons and the app bar's buttons and menu items in that
 * order.
 */
using Policy_Debate_Timer;
using Xunit;

public class LaunchTests : AppTest
{
    [Fact]
    public void LaunchShowsTheTimerPage()
    {
        App app = Phone.Launch();

        Assert.Same(app.RootFrame, app.RootVisual);
        Assert.IsType<MainPage>(app.RootFrame.Content);
        Assert.Equal(string.Join(System.Environment.NewLine,
            "POLICY DEBATE TIMER", "timer", "00:00",
            "[Constructive] btnconstructive", "[Rebuttal] btnrebuttal", "[Cross-Ex] btncrossex",
            "[Aff Prep] btnaffprep", "[Neg Prep] btnnegprep",
            "(Start)  (Stop)  (Reset)", "... reset prep", "... preferences"), Phone.Screen());
    }
}
