/*
 * A notice dialog with a single apply button that closes it with a true result. It exposes no
 * state to the caller.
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
    /// Interaction logic for UserControl4.xaml
    /// </summary>
    public partial class UserControl4 : Window
    {
       
        public UserControl4()
        {
            InitializeComponent();
        }

        private void apply_button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
