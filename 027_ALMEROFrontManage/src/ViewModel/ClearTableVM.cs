/*
 * Backs a dialog for one table that can either clear or open it, and each action first checks a
 * role permission for the current user. Clearing sends the table code with state 0 to the service.
 * Only when the reply equals the success text does it push a table-state refresh and broadcast the
 * close message. Opening broadcasts the same close message and then shows the open-table window
 * modally.
 */
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using System.Collections.Generic;

namespace ALMERO.FrontManage.ViewModel
{
    public class ClearTableVM : BaseViewModel
    {
        /// <summary>
        /// TableNum is copied once from the model here, so later changes to the model's TableNumber
        /// do not reach it.
        /// </summary>
        public ClearTableVM(TableStateModel model)
        {
            TableModel = model;
            TableNum = model.TableNumber;
        }

        private string _TableNum;
        public string TableNum
        {
            get { return _TableNum; }
            set
            {
                _TableNum = value;
                RaisePropertyChanged("TableNum");
            }
        }

        private TableStateModel tableModel;
        public TableStateModel TableModel
        {
            get { return tableModel; }
            set
            {
                tableModel = value;
                RaisePropertyChanged("TableModel");
            }
        }

        #region 清台命令

        public RelayCommand<object> ClearTableCom
        {
            // Each read builds a new RelayCommand. CanClear returns true, so the command stays
            // enabled and the permission check runs only when it executes.
            get { return new RelayCommand<object>(ExecClear, CanClear); }
        }

        private void ExecClear(object o)
        {
            if (!User.VerifyRolePerm(Constants.CYTSQX0007))
            {
                NotificationShow.ShowWarningBox("该用户没有清台权限！");
                return;
            }

            //清台
            if (ServiceConnect.SysConnect.UpdateTable(new TableModel { TableCode = TableModel.TableCode, TableState = 0, SiteCode = User.GetSiteCode().SiteCode }).Equals("成功"))
            {
                // Reached only when the update reply equals the success text exactly; any other
                // reply leaves the dialog open with no message.
                MessageEx.RefreshTableState(new List<SocketBase.RefreshTableState> { new SocketBase.RefreshTableState { TableCode = TableModel.TableCode } });

                Messenger.Default.Send("CloseClearView");
            }
        }

        private bool CanClear(object o)
        {
            return true;
        }

        #endregion

        #region 开台命令

        public RelayCommand<object> OpenTableCom
        {
            get { return new RelayCommand<object>(ExecOpen, CanOpen); }
        }

        private void ExecOpen(object o)
        {
            if (!User.VerifyRolePerm(Constants.CYTSQX0002))
            {
                NotificationShow.ShowWarningBox("该用户没有开台权限！");
                return;
            }
            // The close message goes out before ShowDialog, because ShowDialog blocks until the
            // open-table window closes.
            Messenger.Default.Send("CloseClearView");
            var openTableView = new AccountsView.OpenTabView(TableModel, 0);
            openTableView.Owner = System.Windows.Application.Current.MainWindow;
            openTableView.ShowDialog();
        }

        private bool CanOpen(object o)
        {
            return true;
        }

        #endregion
    }
}
