using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test launches the app as the example does, with a settings store of its own.
/// </summary>
public abstract class AppTest
{
    protected AppTest() =>
        IsolatedStorageSettings.Folder = Path.Combine(Path.GetTempPath(), "Policy_Debate_Timer.tests", Guid.NewGuid().ToString());

    protected static void Wait(int seconds) => DispatcherTimer.Advance(TimeSpan.FromSeconds(seconds));

    /// <summary>
    /// The clock on the timer page's screen.
    /// </summary>
    protected static string Display => Phone.Screen().Split(Environment.NewLine)[2];
}
