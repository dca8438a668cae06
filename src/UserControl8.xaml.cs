/*
 * Shows ComponentDB rows in a dialog where the user can narrow them by category and material, sort
 * by column and pick one row to place or replace. Each ticked check box registers a predicate in
 * filters under its own key, and FilterCandidates requires every registered predicate to pass;
 * unticking removes that key. The predicates read the combo boxes' current selection each time
 * they run, so a new selection only needs the view refreshed. The chosen row is kept in selected,
 * and the place or replace flag tells the caller which button closed the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

using System.Windows.Interop;
using System.Windows.Input;

namespace ReadOnlineDatabase
{
    /// <summary>
    /// Interaction logic for UserControl8.xaml
    /// </summary>
    public partial class UserControl8 : Window
    {

        /// <summary>
        /// Set when a row is clicked rather than when a button is pressed, so it holds the last row
        /// picked before closing.
        /// </summary>
        public ComponentDB selected;
        public List<ComponentDB> items { set; get; }

        GridViewColumnHeader listViewSortCol = null;
        SortAdorner listViewSortAdorner = null;


        public bool place = false;
        public bool replace = false;

        /// <summary>
        /// Keyed by "category" and "material".
        /// </summary>
        Dictionary<string, Predicate<ComponentDB>> filters = new Dictionary<string, Predicate<ComponentDB>>();

        public UserControl8()
        {
            InitializeComponent();

            items = new List<ComponentDB>();
            lvUsers.ItemsSource = items;
        }

        private bool FilterCandidates(object obj)
        {
            ComponentDB candidate = (ComponentDB)obj;
            // Starts from true and ANDs in each predicate, and && skips the remaining predicates
            // once a row fails. With no filters registered every row passes.
            return filters.Values.Aggregate(true, (prevValue, predicate) => prevValue && predicate(candidate));
        }

        /// <summary>
        /// Works the same way as the header sorting in UserControl7: the Tag names a ComponentDB
        /// property, and repeated clicks on one column alternate between ascending and descending.
        /// </summary>
        void lvUsersColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            var headerClicked = sender as GridViewColumnHeader;
            var header = headerClicked.Tag.ToString();

            if (listViewSortCol != null)
            {
                var adornerLayer = AdornerLayer.GetAdornerLayer(listViewSortCol);
                adornerLayer.Remove(listViewSortAdorner);
                lvUsers.Items.SortDescriptions.Clear();
            }

            var newDir = ListSortDirection.Ascending;
            if (listViewSortCol == headerClicked &&
                listViewSortAdorner.Direction == newDir)
            {
                newDir = ListSortDirection.Descending;
            }

            listViewSortCol = headerClicked;
            listViewSortAdorner = new SortAdorner(listViewSortCol, newDir);
            var layer = AdornerLayer.GetAdornerLayer(listViewSortCol);
            layer.Add(listViewSortAdorner);
            lvUsers.Items.SortDescriptions.Add(
                    new SortDescription(header, newDir));
        }

        private void getSelectedItem(object sender, MouseButtonEventArgs e)
        {
            if (lvUsers.SelectedItems.Count == 0)
                return;
            selected = (ComponentDB)lvUsers.SelectedItems[0];
            place_button.IsEnabled = true;
            replace_button.IsEnabled = true;
        }


        private void combobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CollectionView view = (CollectionView)CollectionViewSource.GetDefaultView(lvUsers.ItemsSource);
            // Attaches FilterCandidates to the list's default view, then refreshes it so rows are
            // tested against the new selection.
            view.Filter = FilterCandidates;

            CollectionViewSource.GetDefaultView(lvUsers.ItemsSource).Refresh();
        }

        private void combobox_material_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CollectionView view = (CollectionView)CollectionViewSource.GetDefaultView(lvUsers.ItemsSource);
            view.Filter = FilterCandidates;

            CollectionViewSource.GetDefaultView(lvUsers.ItemsSource).Refresh();
        }

        private void check_category_Checked(object sender, RoutedEventArgs e)
        {
            combobox_category.IsEnabled = true;
            // Resetting to the first entry may raise SelectionChanged, and that handler is where
            // FilterCandidates is attached to the view.
            combobox_category.SelectedIndex = 0;
            // Matches a substring while ignoring case, so with "wood" selected a category of
            // "Softwood" passes. Dictionary.Add throws on a key already present, so each check
            // must follow an uncheck or be the first one.
            filters.Add("category", (candidate) => candidate.category.IndexOf(combobox_category.SelectedItem.ToString(), StringComparison.OrdinalIgnoreCase) >= 0);
            CollectionViewSource.GetDefaultView(lvUsers.ItemsSource).Refresh();
        }

        private void check_material_Checked(object sender, RoutedEventArgs e)
        {
            combobox_material.IsEnabled = true;
            combobox_material.SelectedIndex = 0;
            filters.Add("material", (candidate) => candidate.material.IndexOf(combobox_material.SelectedItem.ToString(), StringComparison.OrdinalIgnoreCase) >= 0);
            CollectionViewSource.GetDefaultView(lvUsers.ItemsSource).Refresh();
        }

        private void check_material_Unchecked(object sender, RoutedEventArgs e)
        {
            combobox_material.SelectedIndex = 0;
            combobox_material.IsEnabled = false;
            // Remove returns false rather than throwing when the key is absent.
            filters.Remove("material");
            CollectionViewSource.GetDefaultView(lvUsers.ItemsSource).Refresh();
        }

        private void check_category_Unchecked(object sender, RoutedEventArgs e)
        {
            combobox_category.SelectedIndex = 0;
            combobox_category.IsEnabled = false;
            filters.Remove("category");
            CollectionViewSource.GetDefaultView(lvUsers.ItemsSource).Refresh();
        }

        private void place_button_Click(object sender, RoutedEventArgs e)
        {
            // The caller reads selected together with this flag after the dialog closes.
            place = true;
            DialogResult = true;
        }

        private void cancel_button_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void replace_button_Click(object sender, RoutedEventArgs e)
        {
            replace = true;
            DialogResult = true;
        }
    }


    public class ComponentDB
    {
        public string name { get; set; }
        public string category { get; set; }
        /// <summary>
        /// The dimensions and quantity are whole numbers, while distance is kept as text.
        /// </summary>
        public int length { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public int quantity { get; set; }

        public string unit { get; set; }

        public string material { get; set; }

        public string id { get; set; }

        public string source { get; set; }

        public string location { get; set; }

        public string distance { get; set; }

       
    }



}
