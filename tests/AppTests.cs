using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Shell;
using Xunit;
using 个人所得税;

// One class, because the runtime stand-ins are static: its tests run one after another.
public class AppTests
{
    readonly StringWriter output = new StringWriter();

    public AppTests()
    {
        // Removing the store deletes the saved settings file, so every test's App starts without
        // fields from an earlier test.
        IsolatedStorageFile.GetUserStoreForAssembly().Remove();
        // MessageBox in the stub writes to the console, so error messages are checked in this
        // writer.
        Console.SetOut(output);
    }

    // Starts the app as the example does; the prompt reads its answers from input.
    static MainPage Open(string input = "")
    {
        // The prompt reads this reader when the app-bar button is tapped. An empty reader gives
        // null at once, which the prompt reports as cancelled.
        Console.SetIn(new StringReader(input));
        // A new App becomes Application.Current, so the next use of ApplicationSettings reloads
        // the file, which acts as a new run.
        var app = new App();
        PhoneApplicationService.Current.RaiseLaunching();
        app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        return (MainPage)app.RootFrame.Content;
    }

    /// <summary>
    /// dynamic is used because TextBox and TextBlock share no base with a Text property.
    /// </summary>
    static string Text(MainPage page, string name) => ((dynamic)page.FindName(name)).Text;

    static IEnumerable<FrameworkElement> Walk(object element) =>
        new[] { (FrameworkElement)element }.Concat(element is Panel panel ? panel.Children.SelectMany(Walk) : []);

    static void Calculate(MainPage page, string income, string insurance)
    {
        ((TextBox)page.FindName("textBox1")).Text = income;
        ((TextBox)page.FindName("textBox2")).Text = insurance;
        // Single throws unless the page holds exactly one Button.
        Walk(page.Content).OfType<Button>().Single().Tap();
    }

    [Fact]
    public void StartOpensMainPageInRootFrame()
    {
        var app = new App();
        Assert.Null(app.RootVisual);
        app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        Assert.Same(app.RootFrame, app.RootVisual);
        // With no saved settings, the threshold box starts at 3500.
        Assert.Equal("3500", Text((MainPage)app.RootFrame.Content, "textBox3"));
    }

    /// <summary>
    /// In every row, the net value is the income minus the insurance minus the tax, for example
    /// 10000 − 1000 − 545 = 8455.
    /// </summary>
    [Theory]
    [InlineData("5000", "2000", "0.00", "3000.00")]
    [InlineData("4500", "0", "30.00", "4470.00")]
    [InlineData("6500", "0", "195.00", "6305.00")]
    [InlineData("10000", "1000", "545.00", "8455.00")]
    [InlineData("23500", "0", "3995.00", "19505.00")]
    [InlineData("43500", "0", "9245.00", "34255.00")]
    [InlineData("63500", "0", "15495.00", "48005.00")]
    [InlineData("103500", "0", "31495.00", "72005.00")]
    public void CalculateShowsTaxAndNetIncomeInEachBand(string income, string insurance, string tax, string net)
    {
        var page = Open();
        Calculate(page, income, insurance);
        Assert.Equal(tax, Text(page, "taxText"));
        Assert.Equal(net, Text(page, "incomeText"));
    }

    [Theory]
    [InlineData("abc", "1000", "3500", "月收入输入有误！")]
    [InlineData("10000", "", "3500", "三险一金输入有误！")]
    [InlineData("10000", "1000", "abc", "起征点输入有误！")]
    public void BadInputShowsItsMessageAndNoResult(string income, string insurance, string threshold, string message)
    {
        // The threshold and a newline answer the prompt that Buttons[0] opens.
        var page = Open(threshold + "\n");
        page.ApplicationBar.Buttons[0].Tap();
        Calculate(page, income, insurance);
        Assert.Contains(message + Environment.NewLine, output.ToString());
        Assert.Equal("", Text(page, "taxText"));
    }

    [Theory]
    [InlineData("5000\n", "5000")]
    [InlineData("", "3500")]
    public void ThresholdPromptSetsTextBox3UnlessCancelled(string input, string threshold)
    {
        var page = Open(input);
        page.ApplicationBar.Buttons[0].Tap();
        Assert.Equal(threshold, Text(page, "textBox3"));
    }

    [Fact]
    public void LeavingThePageSavesTheFieldsForTheNextRun()
    {
        var page = Open("5000\n");
        page.ApplicationBar.Buttons[0].Tap();
        Calculate(page, "10000", "1000");
        ((App)Application.Current).RootFrame.PressBackKey();
        page = Open();
        Assert.Equal(new[] { "10000", "1000", "5000" }, new[] { "textBox1", "textBox2", "textBox3" }.Select(name => Text(page, name)));
        ((TextBox)page.FindName("textBox1")).Text = "20000";
        ((App)Application.Current).RootFrame.PressBackKey();
        // The second leave overwrites the first run's saved income.
        Assert.Equal("20000", Text(Open(), "textBox1"));
    }
}
