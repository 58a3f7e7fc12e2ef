/*
 * Creates the app's root navigation frame and hooks app-wide error handlers. The constructor
 * builds the frame once. The frame becomes the visible root only after the first navigation
 * completes, and the Navigated handler that does this then detaches itself. Navigation failures
 * and unhandled exceptions only break into an attached debugger.
 */
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace Snooker_Scoreboard
{
    public partial class App : Application
    {
        public PhoneApplicationFrame RootFrame { get; private set; }
        public App()
        {
            UnhandledException += Application_UnhandledException;
            
            InitializeComponent();

            InitializePhoneApplication();

            // These settings apply only while debugging: the frame-rate counter is hidden and user
            // idle detection is off, so the screen does not lock while a debugger is attached.
            if (Debugger.IsAttached)
            {
                Application.Current.Host.Settings.EnableFrameRateCounter = false;
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }

            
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
            // e.Handled is never set here, so without a debugger the platform's default handling
            // applies.
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }
        /// <summary>
        /// Guards InitializePhoneApplication so a second call cannot create another frame or
        /// subscribe the handlers twice.
        /// </summary>
        private bool phoneApplicationInitialized = false;

        private void InitializePhoneApplication()
        {
            if (phoneApplicationInitialized)
                return;

            RootFrame = new PhoneApplicationFrame();
            RootFrame.Navigated += CompleteInitializePhoneApplication;
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            phoneApplicationInitialized = true;
        }

        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // Runs on the first Navigated event. Setting RootVisual here keeps the frame off
            // screen until a page has loaded, and unsubscribing makes later navigations skip this
            // step.
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }
    }
}
