// Stand-in for the phone: the frame, its pages and their navigation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(Uri uri) => Uri = uri;
        public Uri Uri { get; }
    }

    public class NavigationFailedEventArgs : NavigationEventArgs
    {
        public NavigationFailedEventArgs(Uri uri) : base(uri)
        {
        }
    }

    public class NavigationService
    {
        readonly PhoneApplicationFrame frame;
        internal NavigationService(PhoneApplicationFrame frame) => this.frame = frame;
        public bool Navigate(Uri source) => frame.Navigate(source);
    }

    public class NavigationContext
    {
        public IDictionary<string, string> QueryString { get; } = new Dictionary<string, string>();
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl
    {
        public ApplicationBar ApplicationBar { get; set; }
        public NavigationService NavigationService { get; internal set; }
        public NavigationContext NavigationContext { get; internal set; }

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }

    public class PhoneApplicationFrame : ContentControl
    {
        readonly Dictionary<string, PhoneApplicationPage> pages = new Dictionary<string, PhoneApplicationPage>();
        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        /// <summary>
        /// Shows the page whose XAML the uri names: made the first time, the same instance every later time.
        /// </summary>
        public bool Navigate(Uri source)
        {
            // This stub runs Navigate synchronously and keeps one instance per XAML path. On the
            // phone, Navigate is asynchronous and each forward navigation builds a new page. Here
            // OnNavigatedTo, Navigated and Loaded have all run before it returns, and a page shown
            // again keeps its state.
            string[] parts = source.OriginalString.Split('?', 2);
            string path = parts[0].TrimStart('/');
            var assembly = Application.Current.GetType().Assembly;
            if (!pages.TryGetValue(path, out var page))
            {
                using var stream = assembly.GetManifestResourceStream(path);
                if (stream == null)
                {
                    NavigationFailed?.Invoke(this, new NavigationFailedEventArgs(source));
                    return false;
                }
                string type = (string)XElement.Load(stream).Attribute(Application.X + "Class");
                pages[path] = page = (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType(type));
            }
            page.NavigationService = new NavigationService(this);
            page.NavigationContext = new NavigationContext();
            foreach (string pair in parts.Skip(1).SelectMany(query => query.Split('&')))
            {
                string[] keyValue = pair.Split('=', 2).Select(Uri.UnescapeDataString).ToArray();
                page.NavigationContext.QueryString[keyValue[0]] = keyValue.ElementAtOrDefault(1);
            }
            Content = page;
            var e = new NavigationEventArgs(source);
            page.OnNavigatedTo(e);
            Navigated?.Invoke(this, e);
            page.RaiseLoaded();
            return true;
        }
    }
}
