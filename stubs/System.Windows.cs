// Stand-in for the Silverlight for Windows Phone 7.1 assembly System.Windows: only the types and
// members that src/ calls, and the namespaces that its usings name, so the app runs without the phone.
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Phone.Controls;

namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }
        public Application() { Current = this; }
        public UIElement RootVisual { get; set; }
        public Interop.SilverlightHost Host { get; } = new Interop.SilverlightHost();
        public IList ApplicationLifetimeObjects { get; } = new List<object>();
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator) =>
            Xaml.Load(component, Xaml.Find(resourceLocator));
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs { }
    public class RoutedEventArgs : EventArgs { }
    public enum Visibility { Visible, Collapsed }

    public class UIElement
    {
        public double Opacity { get; set; } = 1.0;
        public Visibility Visibility { get; set; }
        public event EventHandler<Input.GestureEventArgs> Tap;
        internal UIElement Parent;

        // Tap is a routed event: it bubbles from the element tapped up to the page.
        internal void RaiseTap()
        {
            var args = new Input.GestureEventArgs();
            // Every ancestor's Tap handler runs: the stub's args have no Handled, so a handler
            // cannot stop the bubbling as it can on the phone.
            for (var element = this; element != null; element = element.Parent)
                element.Tap?.Invoke(element, args);
        }
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }
        public event EventHandler<RoutedEventArgs> Loaded;
        internal void RaiseLoaded() => Loaded?.Invoke(this, new RoutedEventArgs());
    }

    public static class MessageBox
    {
        /// <summary>
        /// Records the text for the printed screen and returns nothing; on the phone it shows a
        /// modal dialog and returns a MessageBoxResult.
        /// </summary>
        public static void Show(string messageBoxText) => PhoneHost.Notices.Add("[MessageBox] " + messageBoxText);
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost { public Settings Settings { get; } = new Settings(); }
    public class Settings { public bool EnableFrameRateCounter { get; set; } }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : RoutedEventArgs { }
}

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement { public List<UIElement> Children { get; } = new List<UIElement>(); }
    public class Grid : Panel { }
    public class StackPanel : Panel { }
    public class TextBlock : FrameworkElement { public string Text { get; set; } }
    public class Image : FrameworkElement { }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs { }
    public class NavigationFailedEventArgs : EventArgs { }

    public class NavigationService
    {
        private readonly PhoneApplicationFrame frame;
        internal NavigationService(PhoneApplicationFrame frame) { this.frame = frame; }
        public bool Navigate(Uri source) => frame.Navigate(source);
        public void GoBack() => frame.GoBack();
    }
}

// Named by MainPage's usings; nothing in them is called.
namespace System.Windows.Documents { internal static class UsingOnly { } }
namespace System.Windows.Ink { internal static class UsingOnly { } }
namespace System.Windows.Media.Animation { internal static class UsingOnly { } }
