/*
 * A modal picker that lists candidate Component items in a sortable grid view, previews the chosen
 * item as two animated percentage bars, and hands the choice back to the caller. The caller fills
 * items before showing the window. Picking a row stores it in selected and enables the two
 * confirming buttons. Replace and apply both close with true and differ only in the booked flag,
 * while cancel clears selected.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Security.Cryptography;
using System.Windows.Interop;
using System.ComponentModel;
using Microsoft.Win32;
using System.Windows.Media.Animation;

namespace ReadOnlineDatabase
{
    /// <summary>
    /// Interaction logic for UserControl10.xaml
    /// </summary>
    public partial class UserControl10 : Window
    {

        public Component selected;
        public bool booked;
        public List<Component> items { get; set; }
        /// <summary>
        /// The header that is currently sorted and the arrow adorner drawn on it. Both stay null
        /// until the first header click.
        /// </summary>
        private GridViewColumnHeader listViewSortCol = null;
        private SortAdorner listViewSortAdorner = null;
        public UserControl10()
        {
            InitializeComponent();

            items = new List<Component>();
            this.lvUsers.ItemsSource = items;
        }

        private void lvUsersColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader column = (sender as GridViewColumnHeader);
            string sortBy = column.Tag.ToString();
            // Only one column is sorted at a time, so the old arrow and sort rule are removed
            // first.
            if (listViewSortCol != null)
            {
                AdornerLayer.GetAdornerLayer(listViewSortCol).Remove(listViewSortAdorner);
                lvUsers.Items.SortDescriptions.Clear();
            }

            ListSortDirection newDir = ListSortDirection.Ascending;
            // Clicking the same header again flips ascending to descending. A different header, or
            // a third click on the same one, starts ascending again.
            if (listViewSortCol == column && listViewSortAdorner.Direction == newDir)
                newDir = ListSortDirection.Descending;

            listViewSortCol = column;
            listViewSortAdorner = new SortAdorner(listViewSortCol, newDir);
            AdornerLayer.GetAdornerLayer(listViewSortCol).Add(listViewSortAdorner);
            lvUsers.Items.SortDescriptions.Add(new SortDescription(sortBy, newDir));
        }

        private void getSelectedItem(object sender, MouseButtonEventArgs e)
        {
            if (lvUsers.SelectedItems.Count == 0)
                return;

            selected = (Component)lvUsers.SelectedItems[0];


            // p is the item's gwp as a percentage of gwpnew. For example, gwp 40 and gwpnew 100
            // give p 40, a label of 60 % and a bar 140 units wide, since each percent maps to 3.5
            // units.
            double p = (selected.gwp / selected.gwpnew) * 100;
            percent_text.Text = Convert.ToInt32(100-p).ToString() + " %";

            Duration duration = new Duration(TimeSpan.FromSeconds(1));
            DoubleAnimation animation = new DoubleAnimation(p * 3.5, duration);
            bar_Copy.BeginAnimation(FrameworkElement.WidthProperty, animation);

            double pc = (selected.cost / selected.costnew) * 100;
            percentcost_text.Text = Convert.ToInt32(100 - pc).ToString() + " %";

            DoubleAnimation animation2 = new DoubleAnimation(pc * 3.5, duration);
            bar_Cost.BeginAnimation(FrameworkElement.WidthProperty, animation2);

            // Both confirming buttons become usable only once a row has been picked here.
            replace.IsEnabled = true;
            apply_button.IsEnabled = true;
        }

        private void cancel_button_Click(object sender, RoutedEventArgs e)
        {

            selected = null;
            this.DialogResult = false;
        }

        private void replace_Click(object sender, RoutedEventArgs e)
        {
            selected = (Component)lvUsers.SelectedItems[0];
            booked = false;
            this.DialogResult = true;
        }

        private void apply_button_Click(object sender, RoutedEventArgs e)
        {
            selected = (Component)lvUsers.SelectedItems[0];
            booked = true;
            this.DialogResult = true;
        }
    }

}
