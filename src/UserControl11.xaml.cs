/*
 * A booking summary window that lists windows and doors as Shopping rows and keeps three price
 * labels current: the component sum, a reservation fee and their total. The checkbox handlers
 * recompute the component sum from the active rows, and the date picker handler recomputes the
 * fee. All of these handlers share the component_price, reservation_price and timespan fields. The
 * fee is based on whatever component_price holds when the date changes, so it is zero if no sum
 * has been computed yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Autodesk.Revit.DB;
using System.Diagnostics;
using Autodesk.Revit.UI;
using System.Security.Cryptography;
using System.Windows.Interop;
using Microsoft.Win32;
using System.Windows.Media.Animation;

namespace ReadOnlineDatabase
{
    /// <summary>
    /// Row model for both lists. Of its members, only active and price feed the totals in this
    /// window.
    /// </summary>
    public class Shopping
    {
        public string nameCB { get; set; }
        public string nameOriginal { get; set; }
        public bool active { get; set; }
        public int quantity { get; set; }
        public double price { get; set; }
        public double uprice { get; set; }
    }
    /// <summary>
    /// Interaction logic for UserControl11.xaml
    /// </summary>
    public partial class UserControl11 : Window
    {
        public List<Shopping> windows { get; set; }

        public List<Shopping> doors { get; set; }

        public double component_price;
        private double reservation_price;
        /// <summary>
        /// Days from today to the chosen reservation date, or 0 when no date is chosen.
        /// </summary>
        private int timespan = 0;
        public UserControl11()
        {
            InitializeComponent();

            windows = new List<Shopping>();
            this.lvWindows.ItemsSource = windows;

            doors = new List<Shopping>();
            this.lvDoors.ItemsSource = doors;

            // Past days cannot be picked, so timespan is normally zero or positive.
            dp1.BlackoutDates.AddDatesInPast();



        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("https://component-bank.example/");
        }

        private void DisableCB(object sender, RoutedEventArgs e)
        {

            //component price
            List<double> sum_w = new List<double>();
            List<double> sum_d = new List<double>();
            for(int i = 0; i < windows.Count; i++)
            {
                // Inactive rows contribute 0, so the sum covers only active rows. Empty lists give
                // 0.
                if(windows[i].active == false)
                {
                    sum_w.Add(0);
                }
                else { sum_w.Add(windows[i].price); }
            }
            for (int i = 0; i < doors.Count; i++)
            {
                if (doors[i].active == false)
                {
                    sum_d.Add(0);
                }
                else { sum_d.Add(doors[i].price); }
            }
            component_price = sum_w.Sum() + sum_d.Sum();

            // Convert.ToInt32 rounds to a whole number, so the label always shows ,00 as its
            // fraction.
            compon_price.Text = Convert.ToInt32(component_price).ToString() + ",00 DKK";
            //if selected timespan
            if (timespan > 30)
            {
                // Each day beyond 30 adds 0.5 % of the component sum. For example, 40 days on
                // 10000 gives 10 * 0.005 * 10000 = 500, for a total of 10500.
                reservation_price = (timespan - 30) * 0.005 * component_price;
                reserv_price.Text = Convert.ToInt32(reservation_price).ToString() + ",00 DKK";
            }
            else {
                reservation_price = 0;
                reserv_price.Text = "0,00 DKK";
            }
            //total sum
            tot_price.Text = Convert.ToInt32(component_price + reservation_price).ToString() + ",00 DKK";
            

        }

        /// <summary>
        /// Runs the same recomputation as DisableCB, so checking and unchecking a row both refresh
        /// all three labels.
        /// </summary>
        private void EnableCB(object sender, RoutedEventArgs e)
        {

            //component price
            List<double> sum_w = new List<double>();
            List<double> sum_d = new List<double>();
            for (int i = 0; i < windows.Count; i++)
            {
                if (windows[i].active == false)
                {
                    sum_w.Add(0);
                }
                else { sum_w.Add(windows[i].price); }
            }
            for (int i = 0; i < doors.Count; i++)
            {
                if (doors[i].active == false)
                {
                    sum_d.Add(0);
                }
                else { sum_d.Add(doors[i].price); }
            }
            component_price = sum_w.Sum() + sum_d.Sum();
            
            compon_price.Text = Convert.ToInt32(component_price).ToString() + ",00 DKK";
            //if selected timespan
            if (timespan > 30)
            {
                reservation_price = (timespan - 30) * 0.005 * component_price;
                reserv_price.Text = Convert.ToInt32(reservation_price).ToString() + ",00 DKK";
            }
            else
            {
                reservation_price = 0;
                reserv_price.Text = "0,00 DKK";
            }
            //total sum
            tot_price.Text = Convert.ToInt32(component_price + reservation_price).ToString() + ",00 DKK";


        }

        private void dp1_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dp1.SelectedDate.HasValue)
                timespan = (dp1.SelectedDate.Value.Date - System.DateTime.Now.Date).Days;
            else
                timespan = 0;
            if (timespan > 30)
            {
                reservation_price = (timespan - 30) * 0.005 * component_price;
                reserv_price.Text = Convert.ToInt32(reservation_price).ToString() + ",00 DKK";
                tot_price.Text = Convert.ToInt32(component_price + reservation_price).ToString() + ",00 DKK";
            }
            else
            {
                reservation_price = 0;
                reserv_price.Text = "0,00 DKK";
                tot_price.Text = Convert.ToInt32(component_price).ToString() + ",00 DKK";
            }
        }
    }
}
