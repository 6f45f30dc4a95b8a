/*
 * Lets the user pick unit consumption records. The constructor stores the unit code and a list of
 * extra records, sets a date window of the last three months up to today, and loads at once.
 * Refresh asks ServiceConnect for unsettled records of that unit within the window and appends the
 * extra records; SelectUnitAccComm reruns it with the edited dates. ConfirmComm copies the
 * selected rows into RetItemList, sets Flag to 1 and broadcasts the close message, so Flag stays 0
 * unless a confirm ran.
 */
using GalaSoft.MvvmLight.Messaging;
using ALMERO.SvcModel.Hotel;
using MELREVIO.CommonWindows.View;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using MELREVIO.UnitManagement.ChildWindow;
using MELREVIO.UnitManagement.ServerConnect;
using MELREVIO.CommonBusiness.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;


namespace MELREVIO.UnitManagement.ViewModel
{
    public class SelectAccVM : BaseViewModel
    {
        /// <summary>
        /// removeList must not be null, since Refresh reads its Count. It is kept by reference, so
        /// whatever it holds at each refresh is what gets appended.
        /// </summary>
        public SelectAccVM(string UnitCode ,List<ALMERO.SvcModel.Hotel.HUnitAccount> removeList)
        {
            _unitCode = UnitCode;
            _removeList = removeList;
            // Example: on any day, BeginTime is midnight three calendar months earlier and EndTime
            // is midnight of today, both without a time part.
            this.BeginTime = DateTime.Now.Date.AddMonths(-3);
            this.EndTime = DateTime.Now.Date;
            Refresh();
        }


        #region 变量
        public string _unitCode;
        public List<ALMERO.SvcModel.Hotel.HUnitAccount> _removeList;
        #endregion


        #region 命令方法

        #region 查询方法
        private RelayCommand _SelectUnitAccComm;
        public ICommand SelectUnitAccComm
        {
            get
            {
                return _SelectUnitAccComm ?? (_SelectUnitAccComm = new RelayCommand(param => SelectCom()));
            }
        }
        public void SelectCom()
        {
            Refresh();
        }

        #endregion
        #region 方法

        public void Refresh() {
            // A reversed range is rejected with a warning and the current list is kept.
            if (EndTime < BeginTime)
            {
                NotificationShow.ShowWarningBox("消费结束时间不能小于开始时间");
                return;
            }
            // The filter asks for unsettled (IsSettle 0) records of customer type 0 for this unit
            // and hotel, with BookCodeIsNull passed as the string "true". EndTime is widened to
            // 23:59:59 of its day by formatting and reparsing, so records from the whole end day
            // fall in range.
            ObservableCollection<HUnitAccount> list = ServiceConnect.SelectUnitAccForShow(new HUnitAccount()
            {
                CustomType = 0,
                IsSettle = 0,
                CustomAcc = _unitCode,
                BeginTime = BeginTime,
                EndTime = Convert.ToDateTime(EndTime.ToString("yyyy-MM-dd 23:59:59")),
                HotelCode = StockUsers.GetStockUser().HotelCode,
                BookCodeIsNull = "true"
            });
            // The extra records are appended after the query results without any duplicate check;
            // with none, the query result is used as is.
            if (_removeList.Count > 0)
            {
                UnitAccList = list.Concat(_removeList).ToObservableCollection();
            }
            else {
                UnitAccList = list;
            }
   
        }

        #endregion

        #endregion

        #region 数据源

        /// <summary>
        /// 选中结果
        /// </summary>
        private ObservableCollection<HUnitAccount> _RetItemList = new ObservableCollection<HUnitAccount>();
        public ObservableCollection<HUnitAccount> RetItemList
        {
            get { return _RetItemList; }
            set
            {
                _RetItemList = value;
                RaisePropertyChanged("RetItemList");
            }
        }

        /// <summary>
        /// 消费列表
        /// </summary>
        private ObservableCollection<HUnitAccount> _UnitAccList;
        public ObservableCollection<HUnitAccount> UnitAccList
        {
            get
            {
                if (_UnitAccList == null)
                {
                    _UnitAccList = new ObservableCollection<HUnitAccount>();
                }
                return _UnitAccList;
            }
            set
            {
                _UnitAccList = value;
                RaisePropertyChanged("UnitAccList");
            }
        }


        /// <summary>
        /// 所选消费列表
        /// </summary>
        private ObservableCollection<object> _SelectUnitAcc;
        /// <summary>
        /// The collection holds objects rather than HUnitAccount, and the cast in Comfirm relies on
        /// it being filled only with HUnitAccount rows.
        /// </summary>
        public ObservableCollection<object> SelectUnitAcc
        {
            get {
                if (_SelectUnitAcc == null)
                {
                    _SelectUnitAcc = new ObservableCollection<object>();
                }
                return _SelectUnitAcc;
            }
            set
            {
                _SelectUnitAcc = value;
                RaisePropertyChanged("SelectUnitAcc");
            }
        }

        /// <summary>
        /// 消费起始时间
        /// </summary>
        private DateTime _BeginTime;
        public DateTime BeginTime
        {
            get { return _BeginTime; }
            set
            {
                _BeginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }

        /// <summary>
        /// 消费结束时间
        /// </summary>
        private DateTime _EndTime;
        public DateTime EndTime
        {
            get { return _EndTime; }
            set
            {
                _EndTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        /// <summary>
        /// Stays 0 until Comfirm sets it to 1.
        /// </summary>
        private int flag;
        public int Flag
        {
            get { return flag; }
            set { flag = value; RaisePropertyChanged("Flag"); }
        }
        #endregion


        private RelayCommand _ConfirmComm;
        public ICommand ConfirmComm
        {
            get
            {
                return _ConfirmComm ?? (_ConfirmComm = new RelayCommand(param => Comfirm()));
            }
        }
        /// <summary>
        /// Each selected row is cast to HUnitAccount and added to RetItemList without clearing it
        /// first, so confirming twice adds the rows twice. The message is sent without a target
        /// type, so every string recipient registered with the default messenger receives it.
        /// </summary>
        public void Comfirm()
        {
            Flag = 1;
            SelectUnitAcc.ToList().ForEach(c => RetItemList.Add((HUnitAccount)c));
            Messenger.Default.Send("CloseSelectAcc");
            
        }

    }
}
