/*
 * Shows a dialog for choosing one relation code from the list given. On Save, the result of
 * ChooseUnionViewModel.Save is stored in the public SelectRelaCode field and the window closes;
 * Cancel leaves the field null.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using System.Collections.Generic;

namespace RoomManager.ChildWindow
{
    public partial class ChooseUnion : RadWindow
    {
        public RoomManager.ViewModel.ChooseUnionViewModel _vm;
        public string SelectRelaCode;
        public ChooseUnion(List<string> relacode)
        {
            InitializeComponent();
            this._vm = new RoomManager.ViewModel.ChooseUnionViewModel(relacode);
            this.DataContext = _vm;
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            SelectRelaCode = _vm.Save();
            this.Close();
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
