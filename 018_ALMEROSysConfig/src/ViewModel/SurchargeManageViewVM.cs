/*
 * Lists the current site's non-deleted surcharges and deletes the selected one after confirmation.
 * Refresh replaces the list and fills each item's EffectiveDate text from its begin and end times.
 * Deletion calls the service by Id and reloads the list only on success.
 */
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace ALMERO.SysConfig.ViewModel
{
    public class SurchargeManageViewVM : BaseViewModel
    {
        public SurchargeManageViewVM()
        {
            Refresh();
        }

        #region 命令

        private RelayCommand _delCommand;
        /// <summary>
        /// The command parameter is ignored; the handler acts on YDSurchargeModelItem.
        /// </summary>
        public ICommand DelCommand
        {
            get
            {
                if (_delCommand == null)
                {
                    _delCommand = new RelayCommand(param => this.DelItemHandle());
                }
                return _delCommand;
            }
        }

        /// <summary>
        /// Needs a selected row, then a confirmation; a null dialog result counts as cancel. A
        /// failed delete keeps the list as it is and warns, and exceptions are rethrown to the
        /// caller.
        /// </summary>
        public void DelItemHandle()
        {
            try
            {
                if (YDSurchargeModelItem == null)
                {
                    NotificationShow.ShowWarningBox("请先选择要删除的加成费！");
                    return;
                }
                // 确认框
                var showDialog = UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL);
                if (showDialog != null && showDialog.Value)
                {
                    var result = SysConnect.DeleteSurcharge(new SurchargeModel
                    {
                        Id = YDSurchargeModelItem.Id
                    });
                    if (result)
                    {
                        Refresh();
                    }
                    else
                    {
                        NotificationShow.ShowWarningBox("删除失败！");
                    }
                }
            }
            catch (Exception)
            {

                throw;
            }
        }
        #endregion

        #region
        public void Refresh()
        {
            // The list is replaced before the query, so a null or empty result leaves the view
            // with an empty list.
            YDSurchargeModelList = new ObservableCollection<SurchargeModel>();
            var items = SysConnect.SearchSurchargeForList(new SurchargeModel()
            {
                IsDelete = 0,
                SiteCode = User.GetSiteCode().SiteCode
            });
            if (items != null && items.Count() > 0)
            {
                foreach (var item in items)
                {
                    // A missing bound shows as "***", so a surcharge with a begin time but no end
                    // time reads "<begin> 至 ***". ToShortDateString follows the current culture.
                    var b = item.BeginTime == null ? "***" : item.BeginTime.Value.ToShortDateString();
                    var e = item.EndTime == null ? "***" : item.EndTime.Value.ToShortDateString();
                    item.EffectiveDate = b + " 至 " + e;
                    YDSurchargeModelList.Add(item);
                }
            }
        }

        /// <summary>
        /// 加成费列表
        /// </summary>
        public ObservableCollection<ALMERO.SvcModel.Dining.SurchargeModel> YDSurchargeModelList
        {
            get
            {
                if (_YDSurchargeModelList == null)
                {
                    _YDSurchargeModelList = new ObservableCollection<SvcModel.Dining.SurchargeModel>();
                }
                return _YDSurchargeModelList;
            }
            set
            {
                _YDSurchargeModelList = value;
                RaisePropertyChanged("YDSurchargeModelList");
            }
        }
        private ObservableCollection<ALMERO.SvcModel.Dining.SurchargeModel> _YDSurchargeModelList;

        /// <summary>
        /// 加成费Item
        /// </summary>
        public ALMERO.SvcModel.Dining.SurchargeModel YDSurchargeModelItem
        {
            // The row selected in the view; DelItemHandle deletes this item.
            get { return _YDSurchargeModelItem; }
            set
            {
                _YDSurchargeModelItem = value;
                RaisePropertyChanged("YDSurchargeModelItem");
            }
        }
        private ALMERO.SvcModel.Dining.SurchargeModel _YDSurchargeModelItem;
        #endregion
    }
}
