/*
 * View model for the cashier shift list of the current hotel and site. Refresh queries shifts by
 * the logged-in user's hotel code and the current site code. Add and Modify open the
 * AddCashierShift child window as a modal dialog, passing true with a new model or false with the
 * selected item. They reload the list only when the window reports a true result. Delete asks for
 * confirmation, deletes by the selected Id and reloads when the service returns true.
 */
using ALMERO.SysConfig.View;
using ALMERO.Services;
using ALMERO.SvcModel.Dining;
using MELREVIO.Controls;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace ALMERO.SysConfig.ViewModel
{
    /// <summary>
    /// 班次设置
    /// </summary>
    public class CashierShiftVM : BaseViewModel
    {
        #region 变量
        private RelayCommand _addCommand;
        private RelayCommand _delCommand;
        private RelayCommand _modifyCommand;
        /// <summary>
        /// 班次列表
        /// </summary>
        private ObservableCollection<CashierShiftModel> _cashierShiftList;
        /// <summary>
        /// 选中班次
        /// </summary>
        private CashierShiftModel _cashierShiftItem;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public CashierShiftVM()
        {
            // The list is filled as soon as the view model is built.
            Refresh();
        } 
        #endregion

        #region 属性
        /// <summary>
        /// 班次列表
        /// </summary>
        public ObservableCollection<CashierShiftModel> CashierShiftList
        {
            get { return _cashierShiftList ?? (_cashierShiftList = new ObservableCollection<CashierShiftModel>()); }
            set
            {
                _cashierShiftList = value;
                RaisePropertyChanged("CashierShiftList");
            }
        }
        /// <summary>
        /// 选中班次
        /// </summary>
        public CashierShiftModel CashierShiftItem
        {
            // Returns a blank model when no row is selected, so Delete and Modify still get an
            // object.
            get { return _cashierShiftItem ?? (_cashierShiftItem = new CashierShiftModel()); }
            set
            {
                _cashierShiftItem = value;
                RaisePropertyChanged("CashierShiftItem");
            }
        } 
        #endregion

        #region 方法
        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            string hotelCode = ALMERO.Common.User.GetUser().HotelCode;
            string siteCode = ALMERO.Common.User.GetSiteCode().SiteCode;
            // The whole collection is replaced, so after a reload the previously selected object
            // is no longer one of the listed rows.
            CashierShiftList = ServiceConnect.SysConnect.SearchCashierShift(new CashierShiftModel() { HotelCode = hotelCode, SiteCode = siteCode });
        }
        /// <summary>
        /// 添加命令
        /// </summary>
        public ICommand AddCommand
        {
            get
            {
                return _addCommand ?? (_addCommand = new RelayCommand((param) => this.AddCom()));
            }
        }
        /// <summary>
        /// 添加方法
        /// </summary>
        public void AddCom()
        {
            // A fresh model with true opens the dialog in add mode.
            var add = new ChildWindow.AddCashierShift(new CashierShiftModel(), true);
            add.ShowDialog();
            // ShowDialog blocks until the window closes; result decides whether the list needs
            // reloading.
            if (add.result)
            {
                Refresh();
            }
        }
        /// <summary>
        /// 删除命令
        /// </summary>
        public ICommand DelCommand
        {
            get
            {
                return _delCommand ?? (_delCommand = new RelayCommand((param) => this.DelCom()));
            }
        }
        /// <summary>
        /// 删除方法
        /// </summary>
        public void DelCom()
        {
            try
            {
                // Only an explicit yes continues; false or null returns quietly.
                bool? blue = UMessageBox.Show(ALMERO.Common.Constants.TOOLTIPTITLE, ALMERO.Common.Constants.TOOLTIPDEL);
                if (blue != true)
                {
                    return;
                }


                // Only the Id is sent. A false return leaves the list as it is and shows no
                // message.
                if (ServiceConnect.SysConnect.DeleteCashierShift(new CashierShiftModel { Id = CashierShiftItem.Id }))
                {
                    Refresh();

                }


            }
            catch (Exception)
            {

                throw;
            }


        }

        /// <summary>
        /// 编辑命令
        /// </summary>
        public ICommand ModifyCommand
        {
            get
            {
                return _modifyCommand ?? (_modifyCommand = new RelayCommand((param) => this.ModifyCom()));
            }
        }
        /// <summary>
        /// 编辑方法
        /// </summary>
        public void ModifyCom()
        {
            // Passes the selected item (or the blank model when none is selected) with false for
            // edit mode.
            var add = new ChildWindow.AddCashierShift(CashierShiftItem, false);
            add.ShowDialog();
            if (add.result)
            {
                Refresh();
            }
        } 
        #endregion
    }
}
