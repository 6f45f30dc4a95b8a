/*
 * Window for wiping tables. WipeTableVM supplies the list of tables shown in the grid, and rows
 * can be removed one at a time. Save sends every listed table to the service in one call; when
 * tables come back, their codes are broadcast as table-state refreshes and the window closes with
 * DialogResult true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ALMERO.SvcModel.Dining;
using ALMERO.FrontManage.ViewModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Generic;
using ALMERO.Common;
using ALMERO.SvcModel.User;
using ALMERO.Services.ServiceConnect;
using System;
using MELREVIO.Controls.NotificationShowMessage;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// WipeTable.xaml 的交互逻辑
    /// </summary>
    public partial class WipeTable
    {
        public WipeTableVM _VM;

        /// <summary>
        /// 添加抹台窗口
        /// </summary>
        public WipeTable()
        {
            InitializeComponent();
            _VM = new WipeTableVM();
            DataContext = _VM;
        }

        /// <summary>
        /// 点击空白处取消焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MetroWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Moving focus to the button takes it away from whatever input had it, so a click on
            // empty space ends editing there.
            clickbtn.Focus();
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 删除一行抹台信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteRow_Click(object sender, RoutedEventArgs e)
        {
            // Removes the selected YUTable only when some list entry shares its TableNumber. The
            // removal itself is done by the selected object, not by number.
            if (_VM.YUTableList.Where(cc => cc.TableNumber == _VM.YUTable.TableNumber).Count() > 0)
            {
                _VM.YUTableList.Remove(_VM.YUTable);
            }
        }

        /// <summary>
        /// 抹台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var user = new UserParamterModel()
                {
                    UserId = Common.User.GetUser().UserId,
                    HotelCode = Common.User.GetUser().HotelCode,
                    SiteCode = Common.User.GetSiteCode().SiteCode
                };
                var b = false;
                // Reads the grid's items source rather than the view model's list. If it is not an
                // ObservableCollection<TableModel>, it is handled like an empty selection.
                var yTableList = dataGrid.ItemsSource as ObservableCollection<TableModel>;
                List<SocketBase.RefreshTableState> changeList = new List<SocketBase.RefreshTableState>();
                if (yTableList != null && dataGrid.Items.Count > 0)
                {
                    var list = ServiceConnect.SysConnect.AddWipeTable(yTableList.ToList(), user);
                    // A null result is the only failure signal. An empty result still counts as
                    // success, with no tables to refresh.
                    if (list == null)
                    {
                        NotificationShow.ShowWarningBox("抹台" + Constants.Failure);
                        b = false;
                    }
                    else
                    {
                        b = true;
                        // Each returned table becomes a refresh message that carries only its
                        // code.
                        list.ToList().ForEach(x =>
                        {
                            changeList.Add(new SocketBase.RefreshTableState()
                            {
                                TableCode = x.TableCode
                            });
                        });

                    }
                }
                else
                {
                    NotificationShow.ShowWarningBox("未选中桌台！");
                }
                if (b)
                {
                    NotificationShow.ShowSuccessBox(Constants.SUCCESS);
                    MessageEx.RefreshWipeState(changeList);
                }
                // The window also closes on failure or an empty grid, then with DialogResult
                // false. Only an exception keeps it open, after its message is shown.
                DialogResult = b;
                Close();
            }
            catch (Exception ex)
            {
                NotificationShow.ShowWarningBox(ex.Message);
            }
        }
    }
}
