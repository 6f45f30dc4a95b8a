/*
 * Loads the detail rows for one YUAccounts record and shows their count and money total. The
 * constructor calls Refresh straight away. Refresh sets the account's Red filter from isShowRed,
 * refills ShiftProjectDetailList from the front service, and recomputes the totals. Changing
 * isShowRed does not reload on its own; Refresh must be called again with the account.
 */
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.User;
using MELREVIO.Shared.BaseModel;
using System;
using System.Linq;

namespace ALMERO.FrontManage.ViewModel
{
    public class QueryShiftProjectViewVM : BaseViewModel
    {

        private System.Collections.ObjectModel.ObservableCollection<ShiftProjectDetailModel> _shiftProjectDetailList = new System.Collections.ObjectModel.ObservableCollection<ShiftProjectDetailModel>();
        public System.Collections.ObjectModel.ObservableCollection<ShiftProjectDetailModel> ShiftProjectDetailList
        {
            get
            {
                return _shiftProjectDetailList;
            }
            set
            {
                _shiftProjectDetailList = value;
                this.RaisePropertyChanged("ShiftProjectDetailList");
            }
        }

        private ShiftProjectDetailModel _selectedShiftProjectDetailItem = new ShiftProjectDetailModel();
        public ShiftProjectDetailModel SelectedShiftProjectDetailItem
        {
            get
            {
                return _selectedShiftProjectDetailItem;
            }
            set
            {
                _selectedShiftProjectDetailItem = value;
                this.RaisePropertyChanged("SelectedShiftProjectDetailItem");
            }
        }

        #region 属性
        private decimal? _TotalMoney;
        /// <summary>
        /// 总金额
        /// </summary>
        public decimal? TotalMoney
        {
            get
            {
                return _TotalMoney;
            }
            set
            {
                _TotalMoney = value;
                this.RaisePropertyChanged("TotalMoney");

            }
        }

        private int? _TotalNumber;
        /// <summary>
        /// 总数量
        /// </summary>
        public int? TotalNumber
        {
            get
            {
                return _TotalNumber;
            }
            set
            {
                _TotalNumber = value;
                this.RaisePropertyChanged("TotalNumber");

            }
        }
        /// <summary>
        /// Read only by Refresh. True sends a null Red filter; false sends IsComplaintMoney.Not.
        /// </summary>
        private bool _isShowRed = false;
        /// <summary>
        /// 显示红票
        /// </summary>
        public bool isShowRed
        {
            get
            {
                return _isShowRed;
            }
            set
            {
                _isShowRed = value;
                this.RaisePropertyChanged("isShowRed");
            }
        }

        #endregion

        public QueryShiftProjectViewVM(YUAccounts account)
        {
            // The page index is passed in, but Refresh does not use it.
            Refresh(ALMERO.Common.Constants.PageIndex,account);
        }

        /// <summary>
        /// 列表数据获取
        /// </summary>
        /// <param name="pageIndex"></param>
        public void Refresh(int pageIndex, YUAccounts account)
        {
            try
            {
                ShiftProjectDetailList.Clear();
                // This changes the caller's account object, so its Red value stays set after the
                // call.
                if(isShowRed)
                {
                    account.Red = null;
                }
                else
                {
                    account.Red = (int)Common.EnumType.Business.IsComplaintMoney.Not;
                }

                // Rows are added one by one to the existing collection, so the bound list instance
                // stays the same.
                foreach (var item in ServiceConnect.FrontConnect.SelectShiftProjectDetailList(account))
                {
                    ShiftProjectDetailList.Add(item);
                }

                // This is the number of rows, not a sum of quantities.
                TotalNumber = ShiftProjectDetailList.Count();
                // Null Money values are skipped by Sum. An empty list gives 0, not null.
                TotalMoney = ShiftProjectDetailList.Sum(x => x.Money);

            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
