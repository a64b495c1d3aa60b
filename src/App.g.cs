// Made as the phone's toolchain makes it from App.xaml: its x:Name elements as fields, and InitializeComponent.
using System;
using System.Windows;

namespace Policy_Debate_Timer
{
    public partial class App : Application
    {
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("/Policy_Debate_Timer;component/App.xaml", UriKind.Relative));
        }
    }
}
