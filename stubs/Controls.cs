// Stand-in for the phone: the Silverlight elements and controls that the app's pages hold. It renders nothing.
using System;
using System.Collections.Generic;

namespace System.Windows
{
    public class RoutedEventArgs : EventArgs
    {
    }

    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();
        public string Name { get; set; }
        public event EventHandler<RoutedEventArgs> Loaded;

        public object FindName(string name) => Names.GetValueOrDefault(name);

        internal void RaiseLoaded() => Loaded?.Invoke(this, new RoutedEventArgs());
    }
}

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class Button : ContentControl
    {
        public event EventHandler<RoutedEventArgs> Click;

        /// <summary>
        /// What a finger on the button does.
        /// </summary>
        public void Tap() => Click?.Invoke(this, new RoutedEventArgs());
    }

    public class TextChangedEventArgs : RoutedEventArgs
    {
    }

    public class TextBox : FrameworkElement
    {
        string text = "";
        public event EventHandler<TextChangedEventArgs> TextChanged;

        /// <summary>
        /// As on the phone, TextChanged is raised only when the text really changes.
        /// </summary>
        public string Text
        {
            get => text;
            set
            {
                if (text == value)
                    return;
                text = value;
                TextChanged?.Invoke(this, new TextChangedEventArgs());
            }
        }
    }
}
