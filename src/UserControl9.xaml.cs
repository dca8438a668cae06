/*
 * Holds two LiveCharts series collections, SeriesCollectionGwp and SeriesCollectionCosts, created
 * empty, for the window's charts to show once a caller adds series.
 */
using System.Windows;
using System.Windows.Controls;

using System.Windows.Interop;

using LiveCharts;
using LiveCharts.Wpf;


namespace ReadOnlineDatabase
{
    /// <summary>
    /// Interaction logic for UserControl9.xaml
    /// </summary>
    public partial class UserControl9 : Window
    {

        public SeriesCollection SeriesCollectionGwp { get; set; }

        public SeriesCollection SeriesCollectionCosts { get; set; }
        public UserControl9()
        {
            InitializeComponent();

            SeriesCollectionGwp = new SeriesCollection();

            SeriesCollectionCosts = new SeriesCollection();

            // Lets XAML bindings name both collections directly.
            this.DataContext = this;

        }
    }
}
