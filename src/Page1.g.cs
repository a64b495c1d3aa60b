// Made as the phone's toolchain makes it from Page1.xaml: its x:Name elements as fields, and InitializeComponent.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Policy_Debate_Timer
{
    public partial class Page1 : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        internal Grid LayoutRoot;
        internal StackPanel TitlePanel;
        internal TextBlock ApplicationTitle;
        internal TextBlock PageTitle;
        internal Grid ContentPanel;
        internal TextBlock textBlock1;
        internal TextBox txtconstructives;
        internal TextBlock textBlock2;
        internal TextBox txtrebuttals;
        internal TextBlock textBlock3;
        internal TextBox txtcrossex;
        internal TextBlock textBlock4;
        internal TextBox txtpreptime;
        internal Button btnsave;
        internal Button btncancel;
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("/Policy_Debate_Timer;component/Page1.xaml", UriKind.Relative));
            LayoutRoot = (Grid)FindName("LayoutRoot");
            TitlePanel = (StackPanel)FindName("TitlePanel");
            ApplicationTitle = (TextBlock)FindName("ApplicationTitle");
            PageTitle = (TextBlock)FindName("PageTitle");
            ContentPanel = (Grid)FindName("ContentPanel");
            textBlock1 = (TextBlock)FindName("textBlock1");
            txtconstructives = (TextBox)FindName("txtconstructives");
            textBlock2 = (TextBlock)FindName("textBlock2");
            txtrebuttals = (TextBox)FindName("txtrebuttals");
            textBlock3 = (TextBlock)FindName("textBlock3");
            txtcrossex = (TextBox)FindName("txtcrossex");
            textBlock4 = (TextBlock)FindName("textBlock4");
            txtpreptime = (TextBox)FindName("txtpreptime");
            btnsave = (Button)FindName("btnsave");
            btncancel = (Button)FindName("btncancel");
        }
    }
}
