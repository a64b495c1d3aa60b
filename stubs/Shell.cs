// Stand-in for the phone: the Windows Phone shell's app bar and application service.
using System;
using System.Collections.Generic;

namespace Microsoft.Phone.Shell
{
    public class ApplicationBar
    {
        public bool IsVisible { get; set; }
        public bool IsMenuEnabled { get; set; }
        public List<ApplicationBarIconButton> Buttons { get; } = new List<ApplicationBarIconButton>();
        public List<ApplicationBarMenuItem> MenuItems { get; } = new List<ApplicationBarMenuItem>();
    }

    public class ApplicationBarMenuItem
    {
        public ApplicationBarMenuItem(string text) => Text = text;
        public string Text { get; set; }
        public event EventHandler Click;

        /// <summary>
        /// What a finger on the item does.
        /// </summary>
        public void Tap() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class ApplicationBarIconButton : ApplicationBarMenuItem
    {
        /// <summary>
        /// The icon uri is ignored and Text starts null, unlike the phone's button, which keeps the
        /// uri as IconUri.
        /// </summary>
        public ApplicationBarIconButton(Uri iconUri) : base(null)
        {
        }
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class PhoneApplicationService
    {
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;

        public void RaiseLaunching() => Launching?.Invoke(this, new LaunchingEventArgs());
        public void RaiseClosing() => Closing?.Invoke(this, new ClosingEventArgs());
    }
}
