/*
 * A modal dialog that lets the user pick one file and then confirm or cancel. The caller reads the
 * chosen path from the public file field after the dialog closes.
 */
using System;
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
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : Window
    {

        /// <summary>
        /// Full path of the last file picked with Browse; stays null if none is picked.
        /// </summary>
        public string file;

        public UserControl1()
        {
            InitializeComponent();
        }

        private void apply_button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog, and ShowDialog then
            // returns true.
            this.DialogResult = true;
        }

        private void cancel_button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void browse_button_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            // Starts the picker in the user's Documents folder. Cancelling the picker leaves both
            // the label and file unchanged.
            openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (openFileDialog.ShowDialog() == true)
            {
                textblock2.Text = openFileDialog.FileName;
                file = openFileDialog.FileName;
            }
        }
    }
}
