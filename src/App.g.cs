// What the phone's XAML build generates for App.xaml.
using System;
using System.Windows;

namespace 个人所得税
{
    public partial class App
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/个人所得税;component/App.xaml", UriKind.Relative));
        }
    }
}
