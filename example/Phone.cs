// The example host's part of the phone: it starts the app as the phone does, and taps, types and reads its screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Policy_Debate_Timer;

public static class Phone
{
    static PhoneApplicationService Service =>
        Application.Current.ApplicationLifetimeObjects.OfType<PhoneApplicationService>().Single();

    static PhoneApplicationPage Page => (PhoneApplicationPage)((PhoneApplicationFrame)Application.Current.RootVisual).Content;

    /// <summary>
    /// Creates App, raises Launching and opens the app's first page.
    /// </summary>
    public static App Launch()
    {
        var app = new App();
        Service.RaiseLaunching();
        app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        return app;
    }

    public static void Close() => Service.RaiseClosing();

    /// <summary>
    /// Taps the button of that x:Name, or the app bar button or menu item of that text; false when there is none.
    /// </summary>
    public static bool Tap(string name)
    {
        if (Page.FindName(name) is Button button)
            button.Tap();
        else if (Page.ApplicationBar?.Buttons.Concat(Page.ApplicationBar.MenuItems).FirstOrDefault(i => i.Text == name) is { } item)
            item.Tap();
        else
            return false;
        return true;
    }

    /// <summary>
    /// Types the text into the text box of that x:Name, in place of its text; false when there is none.
    /// </summary>
    public static bool Type(string name, string text)
    {
        if (Page.FindName(name) is not TextBox box)
            return false;
        box.Text = text;
        return true;
    }

    /// <summary>
    /// The page's texts, buttons and text boxes in XAML order, then the app bar's buttons and menu items.
    /// </summary>
    public static string Screen()
    {
        var lines = new List<string>();
        void Show(object element)
        {
            switch (element)
            {
                case Panel panel:
                    panel.Children.ForEach(Show);
                    break;
                case TextBlock block:
                    lines.Add(block.Text);
                    break;
                case Button button:
                    lines.Add($"[{button.Content}] {button.Name}");
                    break;
                case TextBox box:
                    lines.Add($"{box.Name}: {box.Text}");
                    break;
            }
        }
        Show(Page.Content);
        if (Page.ApplicationBar != null)
        {
            lines.Add(string.Join("  ", Page.ApplicationBar.Buttons.Select(b => $"({b.Text})")));
            lines.AddRange(Page.ApplicationBar.MenuItems.Select(m => "... " + m.Text));
        }
        return string.Join(Environment.NewLine, lines);
    }
}
