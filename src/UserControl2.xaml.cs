/*
 * A plain confirm-or-cancel dialog whose only output is its DialogResult.
 */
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
    /// Interaction logic for UserControl2.xaml
    /// </summary>
    public partial class UserControl2 : Window
    {
        public UserControl2()
        {
            InitializeComponent();
        }


        private void cancel_button_Click(object sender, RoutedEventArgs e)
        {
            // Cancel makes ShowDialog return false and apply makes it return true. Nothing else is
            // recorded.
            this.DialogResult = false;
            this.Close();
        }

        private void apply_button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
