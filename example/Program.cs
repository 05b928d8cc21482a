// The phone's part: starts the app, shows the page and passes on what is typed.
// "textBox1 10000" types into a box, a button's text taps it, and the end of input is the Back key.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Shell;
using 个人所得税;

var app = new App();
PhoneApplicationService.Current.RaiseLaunching();
app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
var page = (MainPage)app.RootFrame.Content;
Print();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', 2);
    if (words.Length == 2 && page.FindName(words[0]) is TextBox box && !box.IsReadOnly)
        box.Text = words[1];
    foreach (var button in Walk(page.Content).OfType<Button>().Where(b => (string)b.Content == line))
        button.Tap();
    foreach (var button in page.ApplicationBar.Buttons.Where(b => b.Text == line))
        button.Tap();
    Print();
}
app.RootFrame.PressBackKey();

static IEnumerable<FrameworkElement> Walk(object element) =>
    new[] { (FrameworkElement)element }.Concat(element is Panel panel ? panel.Children.SelectMany(Walk) : []);

void Print()
{
    Console.WriteLine("----");
    foreach (var element in Walk(page.Content))
    {
        if (element is TextBlock block)
            Console.WriteLine(block.Text);
        else if (element is TextBox box)
            Console.WriteLine($"{box.Name}: {box.Text}");
        else if (element is Button button)
            Console.WriteLine($"[{button.Content}]");
    }
    foreach (var button in page.ApplicationBar.Buttons)
        Console.WriteLine($"[{button.Text}]");
}
