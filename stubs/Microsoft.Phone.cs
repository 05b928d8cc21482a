// Stand-in for the Microsoft.Phone SDK of Windows Phone 7 (Microsoft.Phone.Controls and .Shell):
// only the members that src/ and its XAML use, and the phone's part in navigation and lifetime.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Navigation;
using System.Xml.Linq;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationFrame : FrameworkElement
    {
        public object Content { get; set; }
        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        // Opens the page whose XAML resource the Uri names in the app's assembly.
        public void Navigate(Uri source)
        {
            PhoneApplicationPage page;
            try
            {
                var assembly = Application.Current.GetType().Assembly;
                var root = XElement.Load(assembly.GetManifestResourceStream(source.OriginalString.TrimStart('/')));
                string name = root.Attribute(XName.Get("Class", "http://schemas.microsoft.com/winfx/2006/xaml")).Value;
                // Navigation finishes inside this call, unlike the phone, where Navigate returns a
                // bool at once and the page arrives later.
                page = (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType(name));
            }
            catch (Exception)
            {
                var failed = new NavigationFailedEventArgs();
                NavigationFailed?.Invoke(this, failed);
                if (!failed.Handled)
                    throw;
                return;
            }
            // These arguments carry no Uri or Content, unlike the phone's NavigationEventArgs.
            var args = new NavigationEventArgs();
            (Content as PhoneApplicationPage)?.OnNavigatedFrom(args);
            Content = page;
            page.OnNavigatedTo(args);
            Navigated?.Invoke(this, args);
        }

        // The Back key on the first page: the page is left and the app closes.
        public void PressBackKey()
        {
            ((PhoneApplicationPage)Content).OnNavigatedFrom(new NavigationEventArgs());
            PhoneApplicationService.Current.RaiseClosing();
        }
    }

    public class PhoneApplicationPage : FrameworkElement
    {
        public object Content { get; set; }
        public ApplicationBar ApplicationBar { get; set; }

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        protected internal virtual void OnNavigatedFrom(NavigationEventArgs e)
        {
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public class PhoneApplicationService
    {
        public static PhoneApplicationService Current { get; private set; }
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;

        public PhoneApplicationService()
        {
            Current = this;
        }

        // The phone starts the app from the Start menu.
        public void RaiseLaunching()
        {
            Launching?.Invoke(this, new LaunchingEventArgs());
        }

        internal void RaiseClosing()
        {
            Closing?.Invoke(this, new ClosingEventArgs());
        }
    }

    public enum IdleDetectionMode
    {
        Disabled
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class ApplicationBar
    {
        public List<ApplicationBarIconButton> Buttons { get; } = new List<ApplicationBarIconButton>();
    }

    public class ApplicationBarIconButton
    {
        public string Text { get; set; }
        public event EventHandler Click;

        // A tap on the app-bar button.
        public void Tap()
        {
            Application.Dispatch(() => Click?.Invoke(this, EventArgs.Empty));
        }
    }
}
