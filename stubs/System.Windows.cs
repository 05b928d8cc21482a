// Stand-in for the Silverlight runtime of Windows Phone 7 (System.Windows, .Controls, .Input,
// .Navigation): only the members that src/ and its XAML use, and a plain XAML reader.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Interop;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }
        public SilverlightHost Host { get; } = new SilverlightHost();
        public FrameworkElement RootVisual { get; set; }
        public List<object> ApplicationLifetimeObjects { get; } = new List<object>();
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public Application()
        {
            Current = this;
        }

        // Runs an input event the way the phone's dispatcher does: an exception goes to
        // UnhandledException and ends the app unless a handler marks it handled.
        internal static void Dispatch(Action action)
        {
            try
            {
                action();
            }
            catch (Exception)
            {
                var args = new ApplicationUnhandledExceptionEventArgs();
                Current.UnhandledException?.Invoke(Current, args);
                if (!args.Handled)
                    throw;
            }
        }

        // Reads the XAML resource "/assembly;component/File.xaml" into the component: elements
        // become stand-in types by name, string and bool attributes set the properties of that
        // name, event attributes wire the component's methods; anything else is passed over.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string name = resourceLocator.OriginalString.Split(";component/")[1];
            var names = new Dictionary<string, object>();
            Load(XElement.Load(component.GetType().Assembly.GetManifestResourceStream(name)), component, component, names);
            if (component is FrameworkElement root)
                root.names = names;
        }

        static object Load(XElement element, object target, object component, Dictionary<string, object> names)
        {
            Type type = target.GetType();
            foreach (XAttribute attribute in element.Attributes())
            {
                string name = attribute.Name.LocalName;
                var property = type.GetProperty(name);
                var handler = type.GetEvent(name);
                if (name == "Name")
                    names[attribute.Value] = target;
                if (property != null && property.PropertyType.IsAssignableFrom(typeof(string)))
                    property.SetValue(target, attribute.Value);
                else if (property != null && property.PropertyType == typeof(bool))
                    property.SetValue(target, bool.Parse(attribute.Value));
                else if (handler != null)
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
            }
            foreach (XElement child in element.Elements())
            {
                string[] parts = child.Name.LocalName.Split('.');
                var property = type.GetProperty(parts.Last());
                if (parts.Length == 1)
                    property = type.GetProperty("Content") ?? type.GetProperties().FirstOrDefault(p => typeof(IList).IsAssignableFrom(p.PropertyType));
                if (property == null)
                    continue;
                foreach (XElement item in parts.Length == 1 ? new[] { child } : child.Elements())
                {
                    Type itemType = typeof(Application).Assembly.GetTypes().FirstOrDefault(t => t.Name == item.Name.LocalName);
                    if (itemType == null)
                        continue;
                    object value = Load(item, Activator.CreateInstance(itemType), component, names);
                    if (property.GetValue(target) is IList list)
                        list.Add(value);
                    else
                        property.SetValue(target, value);
                }
            }
            return target;
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class FrameworkElement
    {
        internal Dictionary<string, object> names = new Dictionary<string, object>();
        public string Name { get; set; }

        /// <summary>
        /// Only the element that LoadComponent filled knows any names, so any other element gives
        /// null here, unlike Silverlight, which searches the element's XAML namescope.
        /// </summary>
        public object FindName(string name)
        {
            return names.GetValueOrDefault(name);
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public static class MessageBox
    {
        /// <summary>
        /// The text goes to the console and nothing waits for a choice, unlike the phone, which
        /// shows a modal dialog and returns a MessageBoxResult.
        /// </summary>
        public static void Show(string messageBoxText)
        {
            Console.WriteLine(messageBoxText);
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class TextBox : FrameworkElement
    {
        public string Text { get; set; } = "";
        public bool IsReadOnly { get; set; }
    }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }
        public event RoutedEventHandler Click;

        // A tap on the button.
        public void Tap()
        {
            Application.Dispatch(() => Click?.Invoke(this, new RoutedEventArgs()));
        }
    }
}

namespace System.Windows.Input
{
    public class InputScope
    {
        public List<InputScopeName> Names { get; } = new List<InputScopeName>();
    }

    public class InputScopeName
    {
        public InputScopeNameValue NameValue { get; set; }
    }

    public enum InputScopeNameValue
    {
        Number
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }
}
