/*
 * Hosts the reason-remark add/edit window over an AddReasonRemarkVM. Any string message on the
 * default Messenger closes the window, and only "Close" sets the public result flag. Picking a
 * type in the combo box writes the matching enum name into the view model's
 * ReasonRemark.ReasonTypeCode.
 */
using ALMERO.Common.EnumType;
using ALMERO.SvcModel.Dining;
using ALMERO.SysConfig.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.SysConfig.ChildWindow
{
    /// <summary>
    /// AddReasonRemark.xaml 的交互逻辑
    /// </summary>
    public partial class AddReasonRemark : MetroWindow
    {
        private AddReasonRemarkVM _vm;
        public bool result = false;

        public AddReasonRemark(ReasonRemarkModel reasonRemark,bool isAdd)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            if (!isAdd)
            {
                this.Title = "修改原因备注";
            }
            _vm = new AddReasonRemarkVM(reasonRemark, isAdd);
            this.DataContext = _vm;
            Messenger.Default.Register<String>(this, (msg) =>
            {
                if (msg == "Close")
                {
                    result = true;
                }
                this.Close();
            }
            );
        }

        private void TypeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string selectStr = (string)combox.SelectedItem;
            // _vm is assigned only after InitializeComponent, so this null check covers selection
            // events raised before then. The fixed prompt entry "请选择" is never converted to an
            // enum name.
            if (this._vm != null && selectStr != "请选择")
            {
                this._vm.ReasonRemark.ReasonTypeCode = ReasonRemarkType.GetEnumName<ReasonRemarkType.ReasonEnum>(selectStr);
            }
        }

        private void CancelClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void selectBusinessSite_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
    }
}
