// Made as the phone's toolchain makes it from MainPage.xaml: its x:Name elements as fields, and InitializeComponent.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Policy_Debate_Timer
{
    public partial class MainPage : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        internal Grid LayoutRoot;
        internal StackPanel TitlePanel;
        internal TextBlock ApplicationTitle;
        internal TextBlock PageTitle;
        internal Grid ContentPanel;
        internal TextBlock currenttimer;
        internal Button btnconstructive;
        internal Button btnrebuttal;
        internal Button btncrossex;
        internal Button btnaffprep;
        internal Button btnnegprep;
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("/Policy_Debate_Timer;component/MainPage.xaml", UriKind.Relative));
            LayoutRoot = (Grid)FindName("LayoutRoot");
            TitlePanel = (StackPanel)FindName("TitlePanel");
            ApplicationTitle = (TextBlock)FindName("ApplicationTitle");
            PageTitle = (TextBlock)FindName("PageTitle");
            ContentPanel = (Grid)FindName("ContentPanel");
            currenttimer = (TextBlock)FindName("currenttimer");
            btnconstructive = (Button)FindName("btnconstructive");
            btnrebuttal = (Button)FindName("btnrebuttal");
            btncrossex = (Button)FindName("btncrossex");
            btnaffprep = (Button)FindName("btnaffprep");
            btnnegprep = (Button)FindName("btnnegprep");
        }
    }
}
