// Stand-in for the phone: the Silverlight Application, and the XAML loader behind LoadComponent.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }
        public SilverlightHost Host { get; } = new SilverlightHost();
        public List<object> ApplicationLifetimeObjects { get; } = new List<object>();
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// A new Application is a new launch: the timers of the one before are gone with it, and settings are
        /// read anew from their file.
        /// </summary>
        public Application()
        {
            Current = this;
            DispatcherTimer.Running.Clear();
            IsolatedStorageSettings.Loaded = null;
        }

        /// <summary>
        /// Hands an exception from the app's code to UnhandledException; true when that handled it.
        /// </summary>
        public bool RaiseUnhandledException(Exception exception)
        {
            var e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
            UnhandledException?.Invoke(this, e);
            return e.Handled;
        }

        /// <summary>
        /// Builds the XAML that the component's assembly embeds under the uri's path onto the component.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string path = resourceLocator.OriginalString.Split(";component/")[1];
            using var stream = component.GetType().Assembly.GetManifestResourceStream(path);
            Build(XElement.Load(stream), component, component);
        }

        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        static void Build(XElement xaml, object target, object component)
        {
            Type type = target.GetType();
            foreach (XAttribute a in xaml.Attributes())
            {
                string name = a.Name.LocalName;
                if (a.Name == X + "Name")
                {
                    ((FrameworkElement)target).Name = a.Value;
                    ((FrameworkElement)component).Names[a.Value] = target;
                }
                else if (type.GetEvent(name) is { } e)
                    e.AddEventHandler(target, Delegate.CreateDelegate(e.EventHandlerType, component, a.Value));
                else if (name is "Text" or "Content")
                    type.GetProperty(name).SetValue(target, a.Value);
            }
            foreach (XElement child in xaml.Elements())
            {
                string[] parts = child.Name.LocalName.Split('.');
                if (parts.Length == 2)
                {
                    // A property element: only a list the stand-in has (ApplicationLifetimeObjects) is filled.
                    if (type.GetProperty(parts[1])?.GetValue(target) is IList list)
                        foreach (XElement item in child.Elements())
                            list.Add(Create(item, component));
                    continue;
                }
                if (Create(child, component) is not UIElement element)
                    continue;
                if (target is Panel panel)
                    panel.Children.Add(element);
                else if (target is ContentControl control)
                    control.Content = element;
            }
        }

        static object Create(XElement xaml, object component)
        {
            string ns = xaml.Name.NamespaceName;
            string clr = ns.StartsWith("clr-namespace:") ? ns[14..].Split(';')[0] : "System.Windows.Controls";
            Type type = typeof(Application).Assembly.GetType(clr + "." + xaml.Name.LocalName);
            if (type == null)
                return null;
            object element = Activator.CreateInstance(type);
            Build(xaml, element, component);
            return element;
        }
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }
}
