/*
 * Sets up the application object: it hooks a global handler for uncaught exceptions, turns on
 * frame-rate counters when a debugger is attached, and creates the phone frame that hosts the
 * pages. The frame is built once in InitializePhoneApplication, but it becomes the visible root
 * only after its first navigation completes, when CompleteInitializePhoneApplication installs it
 * and unhooks itself. The four lifecycle handlers are empty, so nothing is saved or restored on
 * launch, activation, deactivation or closing. Navigation failures and uncaught exceptions only
 * break into an attached debugger.
 */
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace Policy_Debate_Timer
{
    public partial class App : Application
    {
        /// <summary>
        /// Assigned once by InitializePhoneApplication; the private setter keeps pages from
        /// replacing it.
        /// </summary>
        public PhoneApplicationFrame RootFrame { get; private set; }

        public App()
        {
            // Global handler for uncaught exceptions. 
            UnhandledException += Application_UnhandledException;

            // Show graphics profiling information while debugging.
            if (Debugger.IsAttached)
            {
                // Display the current frame rate counters.
                Application.Current.Host.Settings.EnableFrameRateCounter = true;
            }

            // Standard Silverlight initialization
            InitializeComponent();

            // Phone-specific initialization
            InitializePhoneApplication();
        }

        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }

        #region Phone application initialization

        
        /// <summary>
        /// Guards InitializePhoneApplication so a second call does not build a second frame or
        /// attach the handlers twice.
        /// </summary>
        private bool phoneApplicationInitialized = false;

        // Do not add any additional code to this method
        private void InitializePhoneApplication()
        {
            if (phoneApplicationInitialized)
                return;

            RootFrame = new PhoneApplicationFrame();
            RootFrame.Navigated += CompleteInitializePhoneApplication;
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            phoneApplicationInitialized = true;
        }

        // Do not add any additional code to this method
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // The frame is only made the root visual once a page has navigated into it.
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Unhooking keeps this from running again on every later navigation; only the first
            // one needs it.
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion
    }
}
