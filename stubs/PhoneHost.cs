// Stand-in for the phone's part in starting and using the app: Main creates App, raises Launching
// and navigates RootFrame to the page that WMAppManifest.xml's DefaultTask names, then takes one step
// a line from standard input (an x:Name to tap, or the Text of an app bar button or menu item to
// click) and prints the page after each. End of input raises Closing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Snooker_Scoreboard;

public static class PhoneHost
{
    // What the message box and the vibration were asked to do since the page was last printed.
    internal static readonly List<string> Notices = new List<string>();

    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        var app = Start();
        Console.Write(Screen(app));
        for (string line; (line = Console.ReadLine()) != null;)
            if (line.Trim() != "") Console.Write(Step(app, line.Trim()));
        PhoneApplicationService.Current.RaiseClosing();
    }

    public static App Start()
    {
        var app = new App();
        PhoneApplicationService.Current.RaiseLaunching();
        var task = Xaml.Find(new Uri("WMAppManifest.xml", UriKind.Relative)).Descendants("DefaultTask").Single();
        app.RootFrame.Navigate(new Uri("/" + task.Attribute("NavigationPage").Value, UriKind.Relative));
        return app;
    }

    public static string Step(App app, string name)
    {
        var page = app.RootFrame.Content;
        var element = Shown(page).OfType<FrameworkElement>().FirstOrDefault(e => e.Name == name);
        var item = page.ApplicationBar?.Buttons.Concat(page.ApplicationBar.MenuItems).FirstOrDefault(i => i.Text == name);
        if (element != null) element.RaiseTap();
        else if (item != null) item.RaiseClick();
        else Notices.Add($"(nothing named {name} on this page)");
        return Screen(app);
    }

    // The visible TextBlocks in tree order, a line for those under the same named element; a text
    // in parentheses is dimmed (its own or a parent's Opacity below 1).
    public static string Screen(App app)
    {
        var page = app.RootFrame.Content;
        var screen = new StringBuilder($"== {page.GetType().Name} ==\n");
        foreach (var line in Shown(page).OfType<TextBlock>().GroupBy(NamedParent))
            screen.AppendLine(string.Join(" ", line.Select(t => Opacity(t) < 1 ? $"({t.Text})" : t.Text)));
        Notices.ForEach(n => screen.AppendLine(n));
        Notices.Clear();
        return screen.ToString();
    }

    private static IEnumerable<UIElement> Shown(UIElement element)
    {
        if (element == null || element.Visibility == Visibility.Collapsed) return new UIElement[0];
        var children = element is Panel panel ? panel.Children : new List<UIElement> { (element as PhoneApplicationPage)?.Content };
        return children.SelectMany(Shown).Prepend(element);
    }

    private static UIElement NamedParent(UIElement element)
    {
        do element = element.Parent; while (element is FrameworkElement { Name: null });
        return element;
    }

    private static double Opacity(UIElement element) => element == null ? 1 : element.Opacity * Opacity(element.Parent);
}
