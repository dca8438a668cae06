/*
 * Shows Component rows in a dialog window and reports back which row the user chose and by which
 * button. Clicking a column header sorts by the property named in that header's Tag and marks the
 * column with a SortAdorner arrow. A mouse click on a row enables the replace and apply buttons.
 * Each of those stores the first selected row in selected, sets booked and sets DialogResult,
 * which closes a window opened with ShowDialog.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using System.Windows.Interop;
using System.Windows.Input;
using System.Windows.Media;


namespace ReadOnlineDatabase
{
    /// <summary>
    /// Interaction logic for UserControl7.xaml
    /// </summary>
    public partial class UserControl7 : Window
    {


        /// <summary>
        /// Filled only by replace_Click or apply_button_Click, and stays null after cancel.
        /// </summary>
        public Component selected;
        /// <summary>
        /// True when the row was taken through the apply button, false through the replace button.
        /// </summary>
        public bool booked;
        /// <summary>
        /// Bound as ItemsSource in the constructor; a List&lt;T&gt; sends no change notifications,
        /// so rows should be added before the window is shown.
        /// </summary>
        public List<Component> items { set; get; }

        /// <summary>
        /// Remembers the sorted column and its arrow so the next header click can remove the old
        /// arrow and choose the direction.
        /// </summary>
        GridViewColumnHeader listViewSortCol = null;
        SortAdorner listViewSortAdorner = null;


        public UserControl7()
        {
            InitializeComponent();

            items = new List<Component>();
            lvUsers.ItemsSource = items;

        }



        void lvUsersColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            var headerClicked = sender as GridViewColumnHeader;
            // The Tag must name a Component property, which becomes the sort path.
            var header = headerClicked.Tag.ToString();

            if (listViewSortCol != null)
            {
                var adornerLayer = AdornerLayer.GetAdornerLayer(listViewSortCol);
                adornerLayer.Remove(listViewSortAdorner);
                // Clearing keeps a single sort key, so columns are never sorted in combination.
                lvUsers.Items.SortDescriptions.Clear();
            }

            var newDir = ListSortDirection.Ascending;
            // Repeated clicks on one column alternate: ascending, then descending, then ascending
            // again. A click on a different column always starts ascending.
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
            // A double-click on empty space with no row selected leaves the buttons disabled.
            if (lvUsers.SelectedItems.Count == 0)
                return;
            replace.IsEnabled = true;
            apply_button.IsEnabled = true;
        }

        private void cancel_button_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void replace_Click(object sender, RoutedEventArgs e)
        {
            // getSelectedItem enables this button only once a row is selected.
            selected = (Component)lvUsers.SelectedItems[0];
            booked = false;
            DialogResult = true;
        }

        private void apply_button_Click(object sender, RoutedEventArgs e)
        {
            selected = (Component)lvUsers.SelectedItems[0];
            booked = true;
            DialogResult = true;
        }
    }


    public class Component
    {
        public string name { get; set; }
        public int sizeDiff { get; set; }
        public string material { get; set; }
        public string quality { get; set; }
        public string id { get; set; }
        public double gwp { get; set; }
        public double cost { get; set; }

        public double gwpnew { get; set; }
        public double costnew { get; set; }



    }

    public class SortAdorner : Adorner
    {
        /// <summary>
        /// An upward triangle 7 units wide and 4 high; descGeometry is the same shape pointing
        /// down.
        /// </summary>
        private static Geometry ascGeometry =
            Geometry.Parse("M 0 4 L 3.5 0 L 7 4 Z");

        private static Geometry descGeometry =
            Geometry.Parse("M 0 0 L 3.5 4 L 7 0 Z");

        public ListSortDirection Direction { get; private set; }

        public SortAdorner(UIElement element, ListSortDirection dir)
            : base(element)
        {
            this.Direction = dir;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // Headers narrower than 20 units get no arrow.
            if (AdornedElement.RenderSize.Width < 20)
                return;

            // Places the arrow 15 units from the right edge and centres it vertically; for a 100
            // by 25 header it is drawn at (85, 10).
            var transform = new TranslateTransform(
                AdornedElement.RenderSize.Width - 15,
                (AdornedElement.RenderSize.Height - 5) / 2);
            drawingContext.PushTransform(transform);

            Geometry geometry = ascGeometry;
            if (this.Direction == ListSortDirection.Descending)
                geometry = descGeometry;
            drawingContext.DrawGeometry(Brushes.Black, null, geometry);

            drawingContext.Pop();
        }
    }


}
