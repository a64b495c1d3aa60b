// The example host: plays the phone's part for the app. It reads tap, type and wait commands a line each
// from standard input and prints the screen after each (README.md).
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

var clock = Stopwatch.StartNew();
TimeSpan passed = TimeSpan.Zero;

// As on the phone, an exception from the app's code goes to its UnhandledException, and ends the app unless handled.
void Run(Action step)
{
    try
    {
        step();
    }
    catch (Exception e) when (Application.Current?.RaiseUnhandledException(e) != true)
    {
        Console.WriteLine(e.Message);
        Environment.Exit(1);
    }
    catch (Exception)
    {
    }
}

// Real time passes for the app's timers.
void CatchUp()
{
    DispatcherTimer.Advance(clock.Elapsed - passed);
    passed = clock.Elapsed;
}

bool Wait(string seconds)
{
    if (!int.TryParse(seconds, out int count))
        return false;
    Thread.Sleep(TimeSpan.FromSeconds(count));
    CatchUp();
    return true;
}

Run(() => Phone.Launch());
Console.WriteLine(Phone.Screen() + Environment.NewLine);
for (string line; (line = Console.ReadLine()) != null;)
{
    string[] words = line.Split(' ', 3);
    string name = words.ElementAtOrDefault(1) ?? "";
    Run(() =>
    {
        CatchUp();
        bool done = words[0] switch
        {
            "tap" => Phone.Tap(line.Split(' ', 2).ElementAtOrDefault(1) ?? ""),
            "type" => Phone.Type(name, words.ElementAtOrDefault(2) ?? ""),
            "wait" => Wait(name),
            _ => false,
        };
        if (!done)
            Console.WriteLine("? " + line);
    });
    Console.WriteLine(Phone.Screen() + Environment.NewLine);
}
Run(Phone.Close);
