using System;
using System.IO;
using System.IO.IsolatedStorage;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test launches the app as the example does, with a settings store of its own.
/// </summary>
public abstract class AppTest
{
    protected AppTest() =>
        IsolatedStorageSettings.Folder = Path.Combine(Path.GetTempPath(), "Policy_Debate_Timer.tests", Guid.NewGuid().ToString());
}
