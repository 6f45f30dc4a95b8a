/*
 * Code-behind for a Telerik RadWindow that uses a new SelectMemberTypeVM as its data context and
 * closes on the cancel button.
 */
using Common.Command;
using System.Windows;
using System.Windows.Controls;
using Common.ViewModel;

namespace Common.View
{
    public partial class SelectMemberType : Telerik.Windows.Controls.RadWindow
    {
        SelectMemberTypeVM _vm;
        public SelectMemberType()
        {
            InitializeComponent();
            // The view model loads member types in its constructor, so constructing this window
            // calls the user service.
            _vm = new SelectMemberTypeVM();
            this.DataContext = _vm;
        }

        private void Btn_cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }       
    }
}
