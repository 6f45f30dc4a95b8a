/*
 * Code-behind for a user control that keeps a "select all" checkbox and a checked list view in
 * step: unchecking any item clears the checkbox, and changing the checkbox selects or clears every
 * list entry.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Model;
using Telerik.Windows.Controls;

namespace Backstage.Bussiness
{
    /// <summary>
    /// Interaction logic for AddUser.xaml
    /// </summary>
    public partial class AddUser : UserControl
    {
        public AddUser()
        {
            InitializeComponent();
        }

        #region ListView

        private void OnUncheckItem(object sender, RoutedEventArgs e)
        {
            selectAll.IsChecked = false;
        }

        /// <summary>
        /// IsChecked is a nullable bool, so a null state takes the unselect branch.
        /// </summary>
        private void OnSelectAllChanged(object sender, RoutedEventArgs e)
        {
            //动态更改分店信息
            if (selectAll.IsChecked == true)
            {
                checkedListView.SelectAll();
            }
            else
            {
                checkedListView.UnselectAll();
            }
        }

        #endregion
    }
}
