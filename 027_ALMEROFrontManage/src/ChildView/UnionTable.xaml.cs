/*
 * Edits table links in a dialog over UnionTableVM. DeleteRow_Click drops the selected row from
 * AddYUOrderList and copies what remains into listAddOrder. Selected_Click fills AlreadyOrderList
 * with the tables whose RelaCode matches the selected SelectShowTableInfo. The window closes on
 * Cancel or on the "CloseUnionTable" message.
 */
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Shared.Utils;
namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// UnionTable.xaml 的交互逻辑
    /// </summary>
    public partial class UnionTable : MetroWindow
    {
        UnionTableVM _VM;
        public UnionTable()
        {
            InitializeComponent();
            _VM = new UnionTableVM();
            this.DataContext = _VM;
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseUnionTable")
                {
                    this.Close();
                }                
            });
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        //点击删除关联
        private void DeleteRow_Click(object sender, RoutedEventArgs e)
        {
            // Removes only when some row shares the selected item's TableNumber; listAddOrder then
            // gets a fresh copy of the list so it shows the removal.
            if (_VM.AddYUOrderList.Where(cc => cc.TableNumber == _VM.AddYUOrderItem.TableNumber).Count() > 0)
            {
                _VM.AddYUOrderList.Remove(_VM.AddYUOrderItem);
                _VM.listAddOrder = _VM.AddYUOrderList.ToList();
            }
        }
        //下拉选中发生改变
        private void Selected_Click(object sender, SelectionChangedEventArgs e)
        {
            // A selection without a Code clears AlreadyOrderList; otherwise the matching tables
            // are sorted by TableNo.
            if (_VM.SelectShowTableInfo.Code!=null)
            {
                _VM.AlreadyOrderList = _VM.AllTableList.Where(x => x.RelaCode == _VM.SelectShowTableInfo.Code).OrderBy(p => p.TableNo).ToObservableCollection();
            }
            else
            {
                _VM.AlreadyOrderList = null;
            }
        }
    }
}
