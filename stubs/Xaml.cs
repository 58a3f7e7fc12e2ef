// Stand-in for the phone's XAML parser behind Application.LoadComponent: builds the App or page from
// the project's own .xaml (embedded from src/), sets the x:Name fields and joins each event
// attribute to the named method, as the phone does. Layout, styles and resources are passed over.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

internal static class Xaml
{
    internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
    private static readonly Assembly Platform = typeof(Xaml).Assembly;

    // The embedded file that the URI names ("/MainPage.xaml", "/Snooker_Scoreboard;component/App.xaml"), or null.
    internal static XElement Find(Uri uri)
    {
        using var stream = Platform.GetManifestResourceStream(Path.GetFileName(uri.OriginalString));
        return stream == null ? null : XElement.Load(stream);
    }

    internal static void Load(object component, XElement root) => Fill(component, component, root);

    private static void Fill(object component, object target, XElement element)
    {
        var type = target.GetType();
        foreach (var attribute in element.Attributes())
        {
            var name = attribute.Name.LocalName;
            if (attribute.Name == X + "Name")
            {
                ((FrameworkElement)target).Name = attribute.Value;
                component.GetType().GetField(attribute.Value, BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(component, target);
            }
            else if (attribute.Name.Namespace != XNamespace.None || attribute.Value.StartsWith("{"))
                continue;
            else if (type.GetEvent(name) is EventInfo e)
                e.AddEventHandler(target, Delegate.CreateDelegate(e.EventHandlerType, component, attribute.Value));
            else if (type.GetProperty(name) is PropertyInfo p && p.CanWrite)
                p.SetValue(target, p.PropertyType.IsEnum ? Enum.Parse(p.PropertyType, attribute.Value)
                    : Convert.ChangeType(attribute.Value, p.PropertyType, CultureInfo.InvariantCulture));
        }
        foreach (var child in element.Elements())
        {
            var dot = child.Name.LocalName.IndexOf('.');
            if (dot < 0)
            {
                Add(target, Create(component, child));
                continue;
            }
            // A property element, such as ApplicationBar.MenuItems; Grid.RowDefinitions has no property here.
            var property = type.GetProperty(child.Name.LocalName.Substring(dot + 1));
            if (property == null) continue;
            foreach (var item in child.Elements())
            {
                if (property.GetValue(target) is IList list) list.Add(Create(component, item));
                else property.SetValue(target, Create(component, item));
            }
        }
    }

    private static object Create(object component, XElement element)
    {
        var name = element.Name;
        var type = name.NamespaceName.StartsWith("clr-namespace:")
            ? Platform.GetType(name.NamespaceName.Split(':', ';')[1] + "." + name.LocalName)
            : Platform.GetType("System.Windows.Controls." + name.LocalName) ?? Platform.GetType("System.Windows." + name.LocalName);
        var created = Activator.CreateInstance(type);
        Fill(component, created, element);
        return created;
    }

    // The content of a panel, a page or an application bar.
    private static void Add(object parent, object child)
    {
        if (parent is Panel panel) panel.Children.Add((UIElement)child);
        else if (parent is PhoneApplicationPage page) page.Content = (UIElement)child;
        else ((ApplicationBar)parent).Buttons.Add((ApplicationBarMenuItem)child);
        if (child is UIElement element) element.Parent = (UIElement)parent;
    }
}
