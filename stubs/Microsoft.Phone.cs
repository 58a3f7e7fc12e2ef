// Stand-in for the Windows Phone 7.1 assemblies Microsoft.Phone (Controls, Shell) and the vibration
// of Microsoft.Devices: only what src/ and its XAML use. The frame navigates as the phone does.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Navigation;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationFrame : UIElement
    {
        private readonly Stack<PhoneApplicationPage> backStack = new Stack<PhoneApplicationPage>();
        public PhoneApplicationPage Content { get; private set; }
        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        // Opens a new instance of the page whose x:Class the .xaml at source names.
        public bool Navigate(Uri source)
        {
            var xaml = Xaml.Find(source);
            if (xaml == null)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                return false;
            }
            if (Content != null) backStack.Push(Content);
            // Navigation completes at once in this stub, with Navigated and the page's Loaded
            // raised before Navigate returns; on the phone, Navigate returns first and navigation
            // finishes asynchronously.
            Show((PhoneApplicationPage)Activator.CreateInstance(Type.GetType(xaml.Attribute(Xaml.X + "Class").Value)));
            return true;
        }

        public void GoBack() => Show(backStack.Pop());

        // A page gets Loaded each time it becomes the content, going back included.
        private void Show(PhoneApplicationPage page)
        {
            Content = page;
            page.NavigationService = new NavigationService(this);
            Navigated?.Invoke(this, new NavigationEventArgs());
            page.RaiseLoaded();
        }
    }

    public class PhoneApplicationPage : FrameworkElement
    {
        public UIElement Content { get; set; }
        public Shell.ApplicationBar ApplicationBar { get; set; }
        public NavigationService NavigationService { get; internal set; }
    }
}

namespace Microsoft.Phone.Shell
{
    public class PhoneApplicationService
    {
        public static PhoneApplicationService Current { get; private set; }
        public PhoneApplicationService() { Current = this; }
        public IDictionary<string, object> State { get; } = new Dictionary<string, object>();
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ClosingEventArgs> Closing;
        public event EventHandler<ActivatedEventArgs> Activated;
        /// <summary>
        /// Activated and Deactivated are never raised in this stub, unlike on the phone, which
        /// raises them as the app resumes or goes to the background.
        /// </summary>
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        internal void RaiseLaunching() => Launching?.Invoke(this, new LaunchingEventArgs());
        internal void RaiseClosing() => Closing?.Invoke(this, new ClosingEventArgs());
    }

    public enum IdleDetectionMode { Enabled, Disabled }
    public class LaunchingEventArgs : EventArgs { }
    public class ClosingEventArgs : EventArgs { }
    public class ActivatedEventArgs : EventArgs { }
    public class DeactivatedEventArgs : EventArgs { }

    public class ApplicationBar
    {
        public List<ApplicationBarMenuItem> Buttons { get; } = new List<ApplicationBarMenuItem>();
        public List<ApplicationBarMenuItem> MenuItems { get; } = new List<ApplicationBarMenuItem>();
    }

    public class ApplicationBarMenuItem
    {
        public string Text { get; set; }
        public event EventHandler Click;
        internal void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class ApplicationBarIconButton : ApplicationBarMenuItem { }
}

namespace Microsoft.Devices
{
    public class VibrateController
    {
        public static VibrateController Default { get; } = new VibrateController();
        /// <summary>
        /// Records a line for the printed screen instead of vibrating the phone.
        /// </summary>
        public void Start(TimeSpan duration) => PhoneHost.Notices.Add($"(vibrates {duration.TotalSeconds} s)");
    }
}
