/*
 * Opens the table-merge window, bound to a new MergeTableVM, and closes when the view model sends
 * "CloseMergeTable". Typing a target table number or pressing the merge button runs Verify. Verify
 * looks up that number in OrderTargList and sets IsEnable to true only when exactly one order
 * matches. That order is stored in OrderTargItem. Deleting a row removes the selected order from
 * YUOrderList and copies the remaining items into listOrder, so the two lists agree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.User;
using MahApps.Metro.Controls;
using ALMERO.FrontManage.Model;
using MELREVIO.CommonWindows;
using MELREVIO.Server.Models;
using MELREVIO.Server.Models.User;
using ALMERO.Common;
using AutoMapper;
using MELREVIO.Shared;
using ALMERO.SvcModel.Hotel;
using MELREVIO.MarketingManagement;
using MELREVIO.Controls.NotificationShowMessage;
using GalaSoft.MvvmLight.Messaging;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// MergeTable.xaml 的交互逻辑
    /// </summary>
    public partial class MergeTable : MetroWindow
    {
        //聚合VM
        private MergeTableVM _VM;
        public MergeTable()
        {
            InitializeComponent();
            _VM = new MergeTableVM();
            this.DataContext = _VM;
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseMergeTable")
                    this.Close();
            });
        }

        #region 取消聚合
        /// <summary>
        /// 取消聚合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 删除主单桌台
        /// <summary>
        /// 删除主单桌台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteRow_Click(object sender, RoutedEventArgs e)
        {
            // The selected order is removed only if at least one order in the list shares its
            // table number. Otherwise the click does nothing.
            if (_VM.YUOrderList.Where(cc => cc.TableNumber == _VM.YUOrderItem.TableNumber).Count() <= 0)
            {
                return;
            }
            _VM.YUOrderList.Remove(_VM.YUOrderItem);
            // listOrder is rebuilt as a new list from YUOrderList after each removal.
            _VM.listOrder = _VM.YUOrderList.ToList();
        }
        #endregion

        private void MetroWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            clickbtn.Focus();
        }

        #region 聚合文本框值改变
        /// <summary>
        /// 聚合文本框值改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void TextChange_Click(object sender, RoutedEventArgs e)
        {
            // Verify runs on every text change, so a warning can appear while a number is only
            // partly typed.
            Verify();
        }
        #endregion

        #region 定位聚合桌台
        /// <summary>
        /// 定位聚合桌台
        /// </summary>
        private void Verify()
        {
            //判断有没找对应桌台
            var table = _VM.OrderTargList.Where(x => x.TableNumber == _VM.TargetTable);
            if (table == null|| table.Count()==0)
            {
                // On failure IsEnable goes false, but OrderTargItem keeps whatever order it held
                // before.
                _VM.IsEnable = false;
                NotificationShow.ShowWarningBox("找不到与目标桌台相对应订单，请确认是否填写正确!");
                return;
            }
            // For example, two orders both on the typed table number give this warning and leave
            // merging disabled.
            if (table.Count() > 1)
            {
                _VM.IsEnable = false;
                NotificationShow.ShowWarningBox("该桌台找到两条以上满足条件的订单,无法定位!");
                return;
            }
            // Single cannot throw here because the checks above leave exactly one match.
            _VM.OrderTargItem = table.Single();
            _VM.IsEnable = true;
        }
        #endregion

        #region 聚合按钮
        /// <summary>
        /// 聚合按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clickbtn_Click(object sender, RoutedEventArgs e)
        {
            // The button only reruns the same lookup as a text change.
            Verify();
        }
        #endregion
    }
}
