/*
 * Lists the hotel's point-exchange rules and lets staff add, edit, delete, enable or disable them.
 * Init loads the rules on a background task and maps each to a PointExchangeRuleItem carrying
 * display text for type, status, dates and hotel and site names. The constructor and every command
 * block on Init with Wait(), so the list is refreshed before control returns. Add and edit open a
 * modal dialog and reload only when it reports a true Result, while delete and status switching
 * reload whatever the server answers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ALMERO.SvcModel.Member;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MELREVIO.MemberManagement.ChildWindow;
using MELREVIO.MemberManagement.ServiceConnect;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;

namespace MELREVIO.MemberManagement.ViewModel
{
    class PointExchangeRuleViewModel : BaseViewModel
    {
        #region private values

        private bool _isUIBusy;
        private ObservableCollection<PointExchangeRuleItem> _source;

        private System.Windows.Input.ICommand _addCommand;
        private System.Windows.Input.ICommand _editCommand;
        private System.Windows.Input.ICommand _removeCommand;
        private System.Windows.Input.ICommand _switchStatusCommand;
        /// <summary>
        /// Hotel and site lookup used to name each rule's hotel and site; fetched only while empty,
        /// so a non-empty result is reused by later refreshes.
        /// </summary>
        ObservableCollection<BusinessSourceModel> businessSites = new ObservableCollection<BusinessSourceModel>();
        /// <summary>
        /// True when the current user has no hotel code; only then does each item get a hotel name,
        /// otherwise HotelName is empty.
        /// </summary>
        public bool IsFromLink = string.IsNullOrWhiteSpace(StockUsers.GetStockUser().HotelCode);
        #endregion

        public PointExchangeRuleViewModel()
        {
            // Waiting blocks the constructor until the first load finishes, so Source is already
            // set when the view binds.
            Init().Wait();
        }

        /// <summary>
        /// 整体初始化
        /// </summary>
        private Task Init()
        {
            // IsUIBusy brackets the load, and Source is replaced with a new collection each time,
            // empty when no rules come back.
            return Task.Factory.StartNew(() =>
            {
                IsUIBusy = true;

                List<MPointExchangeRule> ruleList = MemberConnect.SearchMPointExchangeRuleForList(new MPointExchangeRule() { HotelCode = StockUsers.GetStockUser().HotelCode });

                if (ruleList.Any())
                {
                    if (businessSites.Count == 0)
                    {
                        businessSites = MELREVIO.MemberManagement.ServerConnect.SysConnect.SearchHotelAndSiteForList(new BusinessSourceModel());

                    }
                    // The projection is lazy and runs when the ObservableCollection below copies
                    // it; ID and ActivityID are read with .Value, so each rule must carry both,
                    // while a missing item name becomes 无效 and missing points or status become 0.
                    var result = ruleList.Select(x =>
                    {
                        var item = new PointExchangeRuleItem();
                        item.ID = x.ID.Value;
                        item.ActivityID = x.ActivityID.Value;
                        item.Name = x.Name;
                        item.ItemName = x.ItemName ?? "无效";
                        item.Point = x.NeedPoint ?? 0;
                        item.StatusSrc = x.IsEnabled ?? 0;
                        item.AvailableDate = string.Format("{0} 至 {1}", x.BeginTime.Value(u => string.Format("{0:yyyy-MM-dd}", u), "***"), x.EndTime.Value(u => string.Format("{0:yyyy-MM-dd}", u), "***"));
                        // ExchangeType 1 shows as 优惠券, 0 as 礼品, and any other value or null as 无效.
                        item.Type = x.ExchangeType == 1 ? "优惠券" : x.ExchangeType == 0 ? "礼品" : "无效";
                        item.HotelName = IsFromLink ? businessSites.Where(y => y.Code == x.HotelCode).FirstOrDefault()?.Name : string.Empty;
                        // An unmatched site code leaves SiteName null.
                        item.SiteName = businessSites.Where(y => y.Code == x.SiteCode).FirstOrDefault()?.Name;
                        return item;
                    });

                    Source = new ObservableCollection<PointExchangeRuleItem>(result);
                }
                else
                {
                    Source = new ObservableCollection<PointExchangeRuleItem>();
                }

                IsUIBusy = false;
            });
        }

        public bool IsUIBusy
        {
            get
            {
                return _isUIBusy;
            }
            set
            {
                _isUIBusy = value;
                RaisePropertyChanged("IsUIBusy");
            }
        }

        public ObservableCollection<PointExchangeRuleItem> Source
        {
            get
            {
                return _source;
            }
            set
            {
                _source = value;
                RaisePropertyChanged("Source");
            }
        }

        public System.Windows.Input.ICommand AddCommand
        {
            get
            {
                return _addCommand ?? (_addCommand = new GalaSoft.MvvmLight.Command.RelayCommand(AddFunc));
            }
        }

        public System.Windows.Input.ICommand SwitchStatusCommand
        {
            get
            {
                return _switchStatusCommand ?? (_switchStatusCommand = new RelayCommand<PointExchangeRuleItem>(SwitchStatusFunc));
            }
        }

        public System.Windows.Input.ICommand EditCommand
        {
            get
            {
                return _editCommand ?? (_editCommand = new RelayCommand<PointExchangeRuleItem>(EditFunc));
            }
        }

        public System.Windows.Input.ICommand RemoveCommand
        {
            get
            {
                return _removeCommand ?? (_removeCommand = new RelayCommand<PointExchangeRuleItem>(RemoveFunc));
            }
        }

        /// <summary>
        /// Opens the dialog with no ID to create a rule, owned by the main window; reloads only
        /// when its view model reports Result true.
        /// </summary>
        private void AddFunc()
        {
            var window = new AddOrEditPointExchangeRuleView(null);
            window.Owner = System.Windows.Application.Current.MainWindow;
            window.ShowDialog();
            if (window.ViewModel.Result == true)
            {
                Init().Wait();
            }
        }

        /// <summary>
        /// Like AddFunc, but passes the rule's ID so the dialog edits that rule.
        /// </summary>
        private void EditFunc(PointExchangeRuleItem item)
        {
            var window = new AddOrEditPointExchangeRuleView(item.ID);
            window.Owner = System.Windows.Application.Current.MainWindow;
            window.ShowDialog();
            if (window.ViewModel.Result == true)
            {
                Init().Wait();
            }
        }

        /// <summary>
        /// Asks for confirmation, deletes by ID and ActivityID, reports the outcome and reloads in
        /// both cases.
        /// </summary>
        private void RemoveFunc(PointExchangeRuleItem item)
        {
            if (UMessageBox.Show("提示", "确定删除当前选中项？") == false)
            {
                return;
            }

            var model = new MPointExchangeRule()
            {
                ID = item.ID,
                ActivityID = item.ActivityID
            };

            var deleteResult = MemberConnect.DeleteMPointExchangeRule(model);
            if (deleteResult == ALMERO.Common.Constants.SUCCESS)
            {
                NotificationShow.ShowSuccessBox("成功");
            }
            else
            {
                NotificationShow.ShowWarningBox("失败");
            }

            Init().Wait();
        }

        /// <summary>
        /// Prompt and new state both follow StatusSrc: 1 (enabled) asks to disable and sends 1 - 1
        /// = 0, while 0 asks to enable and sends 1; the list reloads whatever the result.
        /// </summary>
        private void SwitchStatusFunc(PointExchangeRuleItem item)
        {
            if (UMessageBox.Show("提示", string.Format("确定{0}当前选中项？", item.StatusSrc == 1 ? "禁用" : "启用")) == false)
            {
                return;
            }

            var locModel = new MPointExchangeRule()
            {
                ID = item.ID,
                IsEnabled = (short)(1 - item.StatusSrc)
            };
            var switchResult = MemberConnect.SwitchMPointExchangeRuleState(locModel);
            if (switchResult)
            {
                NotificationShow.ShowSuccessBox("成功");
            }
            else
            {
                NotificationShow.ShowWarningBox("失败");
            }

            Init().Wait();
        }

        /// <summary>
        /// Display row for one rule; Status turns StatusSrc 1 into 启用 and any other value into 禁用.
        /// </summary>
        public class PointExchangeRuleItem
        {
            public long ID { get; set; }
            public long ActivityID { get; set; }
            public string Name { get; set; }
            public string Type { get; set; }
            public string ItemName { get; set; }
            public int Point { get; set; }
            public string AvailableDate { get; set; }
            public short StatusSrc { get; set; }
            public string Status { get { return StatusSrc == 1 ? "启用" : "禁用"; } }
            public string HotelName { get; set; }
            public string SiteName { get; set; }
        }
    }
}
