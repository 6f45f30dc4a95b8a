/*
 * Shows the current site's billing methods that are not soft-deleted as display rows, and lets the
 * user add, edit or delete them. FreshFunc fetches the methods and the site's table areas. It
 * turns each method into a private Item with readable type, cap, date-range and area-name text,
 * and publishes the rows as BillingMethods. Add and edit open the same dialog, and each successful
 * dialog or delete ends with FreshFunc reloading the list.
 */
using ALMERO.Common;
using ALMERO.Services;
using ALMERO.SvcModel.Billing;
using ALMERO.SvcModel.Dining;
using ALMERO.SysConfig.ChildWindow;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace ALMERO.SysConfig.ViewModel
{
    /// <summary>
    /// 计费方式管理 vm
    /// </summary>
    public class BillingMethodManageVM : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        /// <summary>
        /// Display-only row built solely in FreshFunc; every field is preformatted text except
        /// CreateTime.
        /// </summary>
        private class Item
        {
            // 名称
            public string Name { get; set; }
            // 编号
            public string Code { get; set; }

            // 计费方式类型
            public string Type { get; set; }

            // 计费上限
            public string Most { get; set; }

            // 计费时间
            public string Time { get; set; }

            // 计费区域
            public string Area { get; set; }

            // 创建时间
            public DateTime? CreateTime { get; set; }
            // 创建人
            public string Creator { get; set; }
            // 酒店编号
            public string HotelCode { get; set; }
            // 门店编号
            public string SiteCode { get; set; }
        }


        private RelayCommand _addCommand;
        private RelayCommand<string> _editCommand;
        private RelayCommand<string> _deleteCommand;

        private ObservableCollection<object> _billingMethods;

        public BillingMethodManageVM()
        {
            FreshFunc();
        }

        /// <summary>
        /// 添加计费方式
        /// </summary>
        public RelayCommand AddCommand => _addCommand ?? (_addCommand = new RelayCommand(() => AddOrEditFunc()));

        /// <summary>
        /// 编辑计费方式
        /// </summary>
        public RelayCommand<string> EditCommand => _editCommand ?? (_editCommand = new RelayCommand<string>(AddOrEditFunc));

        /// <summary>
        /// 删除计费方式
        /// </summary>
        public RelayCommand<string> DeleteCommand => _deleteCommand ?? (_deleteCommand = new RelayCommand<string>(DeleteFunc));

        /// <summary>
        /// AddCommand calls this with no argument, so code is null, while EditCommand passes the
        /// row's code; the list reloads only when the dialog's ViewModel.Result is true.
        /// </summary>
        private void AddOrEditFunc(string code = null)
        { 
            var window = new AddAndEditBillingMethod(code);
            window.ShowDialog();
            if (window.ViewModel.Result)
            {
                FreshFunc();
            }
        }

        /// <summary>
        /// Soft delete: the record for this hotel, site and code is sent with IsDelete 1 and a
        /// DeleteTime of UTC plus eight hours. Success means the reply equals Constants.SUCCESS,
        /// and any other reply shows a warning.
        /// </summary>
        private void DeleteFunc(string code)
        {
            if (UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL) != true)
                return;
            if (ServiceConnect.SysConnect.DeleteBillingMethod(new YDBillingMethod()
            {
                HotelCode = User.GetUser().HotelCode,
                SiteCode = User.GetSiteCode().SiteCode,
                BillingMethodCode = code,
                IsDelete = 1,
                DeleteTime = DateTime.UtcNow.AddHours(8)
            }) == Constants.SUCCESS)
            {
                NotificationShow.ShowSuccessBox("成功");
                FreshFunc();
            }
            else NotificationShow.ShowWarningBox(Constants.Failure);
        }

        /// <summary>
        /// Both queries are scoped to the current hotel and site with IsDelete 0. An empty or null
        /// method list sets BillingMethods to null, not to an empty collection.
        /// </summary>
        private void FreshFunc()
        {
            var list = ServiceConnect.SysConnect.SearchBillingMethodItemModelForList(new YDBillingMethod()
            {
                HotelCode = User.GetUser().HotelCode,
                SiteCode = User.GetSiteCode().SiteCode,
                IsDelete = 0
            });
            var area = ServiceConnect.SysConnect.SearchTableAreaForList(new TableAreaModel()
            {
                HotelCode = User.GetUser().HotelCode,
                SiteCode = User.GetSiteCode().SiteCode,
                IsDelete = 0
            });
            if (list != null && list.Any())
            {
                // Select is deferred, so this projection runs when the ObservableCollection is
                // built from allList.
                var allList = list.Select(x =>
                {
                    // Most is divided by rate for display, so 1500 shows as 15 with the currency
                    // suffix. Types 1 to 5 each get their own label and any other value gets the
                    // invalid label. Dates show as yyyy-MM-dd with *** for a missing side, or the
                    // long-term label when both are null. Area codes are sorted and inner-joined
                    // to the site's areas by AreaCode, so codes with no matching area drop out of
                    // the comma-joined names.
                    var rate = 100;
                    return new Item
                    {
                        Name = x.Name,
                        Code = x.Code,
                        Type = x.Type == 1 ? "按小时计费" : x.Type == 2 ? "按包段计费" : x.Type == 3 ? "按包场计费" : x.Type == 4 ? "按分钟计费" : x.Type == 5 ? "按分段计费" : "无效",
                        Most = x.Most == null ? "无" : $"{x.Most / rate} 元",
                        Time = x.BeginTime != null || x.EndTime != null ? $"{x.BeginTime?.ToString("yyyy-MM-dd") ?? "***"} ~ {x.EndTime?.ToString("yyyy-MM-dd") ?? "***"}" : "长期",
                        Area = (x.Area != null && x.Area.Any()) ? string.Join(",", x.Area.OrderBy(t => t).Join(area, y => y, z => z.AreaCode, (y, z) => z.AreaName).ToList()) : "无",
                        CreateTime = x.CreateTime,
                        Creator = x.Creator,
                        HotelCode = x.HotelCode,
                        SiteCode = x.SiteCode
                    };
                });
                BillingMethods = new ObservableCollection<object>(allList);
            }
            else
                BillingMethods = null;
        }

        public ObservableCollection<object> BillingMethods { get => _billingMethods; set { _billingMethods = value; RaisePropertyChanged("BillingMethods"); } }
    }
}
