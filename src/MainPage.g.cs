// What the phone's XAML build generates for MainPage.xaml.
using System;
using System.Windows;
using System.Windows.Controls;

namespace 个人所得税
{
    public partial class MainPage
    {
        internal TextBox textBox1;
        internal TextBox textBox2;
        internal TextBox textBox3;
        internal TextBlock taxText;
        internal TextBlock incomeText;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/个人所得税;component/MainPage.xaml", UriKind.Relative));
            textBox1 = (TextBox)FindName("textBox1");
            textBox2 = (TextBox)FindName("textBox2");
            textBox3 = (TextBox)FindName("textBox3");
            taxText = (TextBlock)FindName("taxText");
            incomeText = (TextBlock)FindName("incomeText");
        }
    }
}
