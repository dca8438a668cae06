/*
 * A dialog that shows a list of text entries bound through the window itself and returns true or
 * false. The caller fills TheList before showing it.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Security.Cryptography;
using System.Windows.Interop;
using Microsoft.Win32;

namespace ReadOnlineDatabase
{
    /// <summary>
    /// One list entry: a text and a bool flag.
    /// </summary>
    public class BoolStringClass
    {
        public string TheText{ get; set; }
        public bool isSelected { get; set; }
    }

    /// <summary>
    /// Interaction logic for UserControl3.xaml
    /// </summary>
    public partial class UserControl3 : Window
    {
        public ObservableCollection<BoolStringClass> TheList { get; set; }

        public UserControl3()
        {
            InitializeComponent();
            // The list is created before DataContext is set, because TheList raises no change
            // notice and a later reassignment would not reach the bindings.
            TheList = new ObservableCollection<BoolStringClass>();
            this.DataContext = this;
        }

        private void cancel_button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void replace_Click(object sender, RoutedEventArgs e)
        {
            // Replace and apply both return true, so the caller cannot tell them apart by the
            // result.
            this.DialogResult = true;
        }

        private void apply_button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
