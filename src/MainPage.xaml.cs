/*
 * Computes monthly income tax and take-home pay from three text boxes: monthly income, insurance
 * deduction and tax threshold. The calculate button parses each box in turn, shows a message and
 * stops at the first one that fails, then displays the tax and the net income to two decimals. An
 * application bar button opens a numeric input prompt whose OK result replaces the threshold box.
 * The three texts are written to isolated storage settings when leaving the page and restored when
 * arriving.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Windows.Input;
using Coding4Fun.Phone.Controls;
using System.IO.IsolatedStorage;

namespace 个人所得税
{
    public partial class MainPage : PhoneApplicationPage
    {
        // 构造函数
        public MainPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The prompt is non-blocking, and its result arrives later in input_Completed.
        /// </summary>
        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            InputPrompt input = new InputPrompt
            {
                Title = "设置起征点",
                Message = "2011年9月1日起中国内地个税起征点为3500元。",
                InputScope = new InputScope 
                {
                    Names = { new InputScopeName { NameValue = InputScopeNameValue.Number } }
                }
            };
            input.Completed += new EventHandler<PopUpEventArgs<string, PopUpResult>>(input_Completed);
            input.Show();
        }

        void input_Completed(object sender, PopUpEventArgs<string, PopUpResult> e)
        {
            // Only OK copies the text, so cancelling keeps the old threshold. The text is not
            // checked here; Button_Click parses it later.
            if (e.PopUpResult == PopUpResult.Ok)
            {
                textBox3.Text = e.Result;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            double salary;
            try
            {
                // Empty or non-numeric text throws and is caught below, so no further fields are
                // read.
                salary = Convert.ToDouble(textBox1.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("月收入输入有误！");
                return;
            }
            double insurance;
            try
            {
                insurance = Convert.ToDouble(textBox2.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("三险一金输入有误！");
                return;
            }
            double startPoint;
            try
            {
                startPoint = Convert.ToDouble(textBox3.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("起征点输入有误！");
                return;
            }
            double tax = CalculateTax(salary,startPoint,insurance);
            // Net income subtracts insurance and tax. For example, 8000 income with 1000 insurance
            // and tax 245 gives 6755.00.
            double income = salary - insurance - tax;
            taxText.Text = tax.ToString("f2");
            incomeText.Text = income.ToString("f2");
        }

        /// <summary>
        /// Uses the quick-deduction form, rate × taxable − deduction per band, so tax rises
        /// continuously across band edges. For example, 2000 gives 2000 × 0.1 − 105 = 95, which
        /// equals 1500 × 3% + 500 × 10% = 45 + 50.
        /// </summary>
        private double CalculateTax(double salary,double startPoint,double insurance)
        {
            // For example, 8000 − 1000 − 3500 = 3500 falls in the 10% band: 3500 × 0.1 − 105 =
            // 245.
            double taxableIncome = salary - insurance - startPoint;
            // Zero or negative taxable income yields zero tax, so the result is never negative.
            if (taxableIncome <= 0)
            {
                return 0;
            }
            else if (taxableIncome <= 1500)
            {
                return taxableIncome * 0.03;
            }
            else if (taxableIncome <= 4500)
            {
                // For taxableIncome = 5000 the next band gives 5000 * 0.2 - 555 = 445, the same as
                // 1500 * 3% + 3000 * 10% + 500 * 20% = 45 + 300 + 100.
                return taxableIncome * 0.1 - 105;
            }
            else if (taxableIncome <= 9000)
            {
                return taxableIncome * 0.2 - 555;
            }
            else if (taxableIncome <= 35000)
            {
                return taxableIncome * 0.25 - 1005;
            }
            else if (taxableIncome <= 55000)
            {
                return taxableIncome * 0.3 - 2755;
            }
            else if (taxableIncome <= 80000)
            {
                return taxableIncome * 0.35 - 5505;
            }
            else
            {
                // Amounts above 80000 use 45%. For example, 100000 × 0.45 − 13505 = 31495.
                return taxableIncome * 0.45 - 13505;
            }
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            IsolatedStorageSettings isolatedStore = IsolatedStorageSettings.ApplicationSettings;
            // Add throws when a key already exists, so presence of the first key selects Add or
            // overwrite for all three keys.
            if (!isolatedStore.Contains("userData1"))
            {
                isolatedStore.Add("userData1", textBox1.Text);
                isolatedStore.Add("userData2", textBox2.Text);
                isolatedStore.Add("userData3", textBox3.Text);
            }
            else
            {
                isolatedStore["userData1"] = textBox1.Text;
                isolatedStore["userData2"] = textBox2.Text;
                isolatedStore["userData3"] = textBox3.Text;
            }
            // Save writes the settings to storage so they survive an application restart.
            isolatedStore.Save();
            base.OnNavigatedFrom(e);
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Only the first key is checked, since the three are always written together in
            // OnNavigatedFrom.
            if (IsolatedStorageSettings.ApplicationSettings.Contains("userData1"))
            {
                textBox1.Text=IsolatedStorageSettings.ApplicationSettings["userData1"] as string;
                textBox2.Text=IsolatedStorageSettings.ApplicationSettings["userData2"] as string;
                textBox3.Text=IsolatedStorageSettings.ApplicationSettings["userData3"] as string;
            }
            base.OnNavigatedTo(e);
        }
    }
}
