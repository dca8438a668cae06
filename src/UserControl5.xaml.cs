/*
 * A dialog for choosing a quality letter from A to E with radio buttons. The caller reads quality
 * and del after it closes.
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
    /// Interaction logic for UserControl5.xaml
    /// </summary>
    public partial class UserControl5 : Window
    {
        /// <summary>
        /// Set to true only by cancel, which lets the caller tell a cancel apart from a plain
        /// window close.
        /// </summary>
        public bool del = false;
        /// <summary>
        /// E is the default and is kept when no radio button is checked. Each handler overwrites it
        /// with its own letter, so the last one checked wins.
        /// </summary>
        public string quality = "E";
        public UserControl5()
        {
            InitializeComponent();
        }

        private void apply_button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void cancel_button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            del = true;
            this.Close();
        }

        private void a_Checked(object sender, RoutedEventArgs e)
        {
            this.quality = "A";
        }

        private void b_Checked(object sender, RoutedEventArgs e)
        {
            this.quality = "B";
        }

        private void c_Checked(object sender, RoutedEventArgs e)
        {
            this.quality = "C";
        }

        private void d_Checked(object sender, RoutedEventArgs e)
        {
            this.quality = "D";
        }

        private void e_Checked(object sender, RoutedEventArgs e)
        {
            this.quality = "E";
        }
    }
}
