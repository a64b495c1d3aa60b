/*
 * Preferences page for the four lengths in minutes. It reads them from the msg query string that
 * MainPage sends and shows them in text boxes. It strips the listed characters from a box each
 * time its text changes. Save parses each box, keeping the previous number when parsing fails, and
 * returns to MainPage with the values in the same comma-separated order. Cancel returns without
 * msg, so MainPage keeps its current settings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace Policy_Debate_Timer
{
    public partial class Page1 : PhoneApplicationPage
    {
        int constructive = 0;
        int rebuttal = 0;
        int crossex = 0;
        int preptime = 0;
        // Constructor
        public Page1()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Stripping the minus sign and the comma means an accepted entry cannot be negative or
        /// carry the separator that MainPage splits on.
        /// </summary>
        void removenasty(TextBox t)
        {
            string[] nasties = { "*", "#", ",", "(", ")", "x", "X", "-", "+", " ", "@", "." };
            for (int i = 0; i < nasties.Length; i++)
            {
                t.Text = t.Text.Replace(nasties[i], "");
            }
        }
        /// <summary>
        /// Empty text, leftover letters or a number too large for int all fail TryParse, so the old
        /// value is kept. For example, an emptied constructive box saves whatever constructive held
        /// before.
        /// </summary>
        int parseorkeep(string text, int current)
        {
            int value;
            return int.TryParse(text, out value) ? value : current;
        }
        private void txtconstructives_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            removenasty(txtconstructives);
        }

        private void txtrebuttals_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            removenasty(txtrebuttals);
        }

        private void txtcrossex_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            removenasty(txtcrossex);
        }

        private void txtpreptime_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            removenasty(txtpreptime);
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            string msg = "";
            // Without msg the fields stay at zero and every box shows 0.
            if (NavigationContext.QueryString.TryGetValue("msg", out msg))
            {
                string[] values = msg.Split(',');
                constructive = int.Parse(values[0]);
                rebuttal = int.Parse(values[1]);
                crossex = int.Parse(values[2]);
                preptime = int.Parse(values[3]);
            }
                
            txtconstructives.Text = "" + constructive;
            txtrebuttals.Text = "" + rebuttal;
            txtcrossex.Text = "" + crossex;
            txtpreptime.Text = "" + preptime;
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            constructive = parseorkeep(txtconstructives.Text, constructive);
            rebuttal = parseorkeep(txtrebuttals.Text, rebuttal);
            crossex = parseorkeep(txtcrossex.Text, crossex);
            preptime = parseorkeep(txtpreptime.Text, preptime);
            // The order must match what MainPage splits: constructive, rebuttal, cross-ex, prep.
            this.NavigationService.Navigate(new Uri("/MainPage.xaml?msg=" + constructive + "," + rebuttal + "," + crossex + "," + preptime, UriKind.RelativeOrAbsolute));
        }

        private void btncancel_Click(object sender, RoutedEventArgs e)
        {
            // Without msg, MainPage skips its apply-and-save block.
            this.NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.RelativeOrAbsolute));
        }
    }
}
