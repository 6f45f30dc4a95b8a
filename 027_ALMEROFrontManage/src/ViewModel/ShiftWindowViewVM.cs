/*
 * Closes out the current cashier's shift in a WPF view model. Refresh runs from the constructor.
 * It finds the cashier's shift with IsShift 0, sets a time window from that shift's start to now,
 * fetches the server summary for that window, and fills the receivables list and a default pay-in
 * amount. SaveShift, bound through SaveCommand, checks the entered amounts against that summary
 * and saves them with the shift marked closed. On success it closes the window and prints a shift
 * slip on the UI thread. The BeginTime, EndTime and ShiftSummaryInfoItem that Refresh sets are
 * what SaveShift later saves and prints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using ALMERO.SvcModel.User;
using System.Collections.ObjectModel;
using ALMERO.Common;
using System.Windows;
using System.Windows.Input;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.FrontPrint;
using ALMERO.SvcModel.PageSplit;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Print.RealPrint;
using AutoMapper;

namespace ALMERO.FrontManage.ViewModel
{
    public class ShiftWindowViewVM:BaseViewModel
    {
        private RelayCommand _SaveCommand;
        public ShiftWindowViewVM()
        {
            // The amounts start at 0 rather than null because lifted decimal? arithmetic turns a
            // null operand into null, which would leave the default PayMoney computed in Refresh
            // null.
            this.SpareMoney = 0;
            this.PayMoney = 0;
            this.ReserveMoney = 0;

            Refresh();
         }

        public void Refresh()
        {
            try
        {
            YUAccounts AccountsModel = new YUAccounts();
             // Asks for page 1 of this cashier's shifts with IsShift = 0 at the current hotel and
             // site; the ShiftNo and UserName used below come from the first row.
             ObservableCollection<YUShift> befor = FrontConnect.SearchShiftForList(new YUShift { Cashier = User.GetUser().UserId, IsShift = 0, HotelCode = User.GetUser().HotelCode, SiteCode = User.GetSiteCode().SiteCode },new PageUtil(1){Pagesize=Constants.PageSize}).List;
             if (befor.Any())
             {
                 AccountsModel.ClassNo = befor.First().ShiftNo;
                 // WhereSiteCode carries the site code wrapped in single quotes, while SiteCode
                 // holds it bare.
                 AccountsModel.WhereSiteCode = "'" + User.GetSiteCode().SiteCode + "'";
                 AccountsModel.SiteCode = User.GetSiteCode().SiteCode;
                 AccountsModel.HotelCode = User.GetUser().HotelCode;
                 AccountsModel.Creater = User.GetUser().UserId;
                 // Times are formatted to whole seconds for display and then parsed back for the
                 // query, so the queried window matches what is shown, e.g. a start at
                 // 08:00:00.750 is queried as 08:00:00.
                 this.BeginTime = Convert.ToDateTime(befor.Single().StartTime).ToString("yyyy-MM-dd HH:mm:ss");
                 this.EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                 AccountsModel.BeginTime = Convert.ToDateTime(BeginTime);
                 AccountsModel.EndTime = Convert.ToDateTime(EndTime);
                 ShiftSummaryInfoItem = FrontConnect.SearchShiftSummaryInfo(AccountsModel);

                 // With no summary the receivables list is left as it was and PayMoney keeps its
                 // earlier value; the ShiftSummaryInfoItem getter then yields a new YUShift rather
                 // than null.
                 if (ShiftSummaryInfoItem is null)
                 {
                     NotificationShow.ShowWarningBox("该班次无数据！");
                     return;
                 }
                 ShiftSummaryInfoItem.UserName = befor.First().UserName;
                 // Default pay-in is all cash plus spare money: CashTotal 500 with SpareMoney 0
                 // gives PayMoney 500.
                 PayMoney = ShiftSummaryInfoItem.CashTotal + SpareMoney;
                 foreach (ShiftReceivablesInfoModel item in ShiftSummaryInfoItem.ReceivablesInfoList)
                 {
                     // Rows are added to the existing collection instead of replacing it, so
                     // bindings to ShiftReceivablesInfoList stay attached.
                     ShiftReceivablesInfoList.Add(item);
                 }
             }
             else
             {
                 NotificationShow.ShowWarningBox("无交班数据！");
             }
         }
            catch (Exception)
            {
                throw;
            }
        }
        public ICommand SaveCommand
        {
            get
            {
                // The command is created on first read and cached in _SaveCommand.
                return _SaveCommand ?? (_SaveCommand = new RelayCommand(param => SaveShift()));
            }
        }
        public void SaveShift()
        {
            try
            {
                if (ShiftSummaryInfoItem is null || string.IsNullOrWhiteSpace(ShiftSummaryInfoItem.ShiftNo))
                {
                    NotificationShow.ShowWarningBox("无交班数据！");
                    return;
                }
                // Any null operand makes the comparison below false, so empty amounts are stopped
                // first.
                if (PayMoney is null || SpareMoney is null)
                {
                    NotificationShow.ShowWarningBox("上缴金额和备用金不能为空！");
                    return;
                }
                // Upper bound on the pay-in: with CashTotal 500 and SpareMoney 100, any PayMoney
                // above 600 is rejected.
                if (PayMoney > ShiftSummaryInfoItem.CashTotal + SpareMoney)
                {
                    NotificationShow.ShowWarningBox("上缴金额不能比上班备用金+现金合计的值大！");
                    return;
                }
                ShiftSummaryInfoItem.STotalMoney = ShiftSummaryInfoItem.YTotalMomey;
                ShiftSummaryInfoItem.SpareMoney = SpareMoney;
                // IsShift = 1 takes this record out of the IsShift = 0 search that Refresh runs,
                // so a saved shift is not offered again.
                ShiftSummaryInfoItem.IsShift = 1;
                ShiftSummaryInfoItem.PayMoney = PayMoney;

                // Cash not paid in becomes the reserve: CashTotal 500, SpareMoney 100 and PayMoney
                // 300 give ReserveMoney 300; when the full 600 is paid in, the ReserveMoney
                // property (0 unless changed) is saved instead.
                if (PayMoney != ShiftSummaryInfoItem.CashTotal + SpareMoney)
                {
                    ShiftSummaryInfoItem.ReserveMoney = ShiftSummaryInfoItem.CashTotal + SpareMoney - PayMoney;
                }
                else
                {
                    ShiftSummaryInfoItem.ReserveMoney = ReserveMoney;
                }

                ShiftSummaryInfoItem.HotelCode = User.GetUser().HotelCode;
                ShiftSummaryInfoItem.SiteCode = User.GetSiteCode().SiteCode;
                if (FrontConnect.EditShift(ShiftSummaryInfoItem))
                {
                    NotificationShow.ShowSuccessBox(Constants.SUCCESS);
                    // The close message goes to string recipients registered for ShiftWindowView
                    // and is sent before printing, so the saved shift stands whatever happens
                    // during printing.
                    GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string, View.ShiftWindowView>("Close");
                    //打印交班单
                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        // AutoMapper's static configuration is reset and rebuilt here, leaving
                        // only the YUShift to ShiftPrintModel map until something configures it
                        // again.
                        Mapper.Reset();
                        Mapper.Initialize(cfg =>
                        {
                            cfg.CreateMap<YUShift, ShiftPrintModel>();
                        });
                        var printModel = Mapper.Map<ShiftPrintModel>(ShiftSummaryInfoItem); //转换具体类
                        printModel.DocName = "ShiftDoc";//对应模板名称
                        printModel.OrderNo = ShiftSummaryInfoItem.ShiftNo;
                        // Keeps only the uppercase ASCII letters of the shift number, e.g.
                        // "JB0012" gives "JB".
                        printModel.PrintBillType = System.Text.RegularExpressions.Regex.Replace(printModel.OrderNo, "[^A-Z]+", "");//打印单据类型
                        printModel.StartTime = Convert.ToDateTime(BeginTime);
                        printModel.EndTime = Convert.ToDateTime(EndTime);
                        printModel.DataID = new List<string> { ShiftSummaryInfoItem.ShiftNo }.ToList(); //打印标记
                        // With no shift printer configured the slip is skipped, while the shift
                        // has already been saved.
                        if (string.IsNullOrWhiteSpace(PrintSetConfig.GetShiftPrint()))
                        {
                            NotificationShow.ShowWarningBox("没有找到打印机!请重新设置打印机！");
                            return;
                        }
                        try
                        {
                            // Print errors are shown as warnings and not rethrown, so they never
                            // reach the outer catch.
                            FrontRealPrint.FrontPrint(printModel, "ShiftRenderer");
                        }
                        catch (Exception ex)
                        {
                            NotificationShow.ShowWarningBox(ex.Message);
                        }
                    }));
                }
                else
                {
                    // On a failed save nothing is printed and no close message is sent.
                    NotificationShow.ShowErrorBox(Constants.Failure);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private ObservableCollection<ShiftReceivablesInfoModel> _shiftreceivablesList;
        /// <summary>
        /// 收款信息列表
        /// </summary>
        public ObservableCollection<ShiftReceivablesInfoModel> ShiftReceivablesInfoList
        {
            get { return _shiftreceivablesList ?? (_shiftreceivablesList = new ObservableCollection<ShiftReceivablesInfoModel>()); }
            set
            {
                _shiftreceivablesList = value;
                RaisePropertyChanged("ShiftReceivablesInfoList");
            }
        }

        private YUShift _shiftSummaryInfoItem;
        /// <summary>
        /// 交班汇总信息
        /// </summary>
        public YUShift ShiftSummaryInfoItem
        {
            // Never returns null: a null field is replaced by a new YUShift when read.
            get { return _shiftSummaryInfoItem ?? (_shiftSummaryInfoItem = new YUShift()); }
            set
            {
                _shiftSummaryInfoItem = value;
                RaisePropertyChanged("ShiftSummaryInfoItem");
            }
        }
        private decimal? _SpareMoney;
        public decimal? SpareMoney
        {
            get { return _SpareMoney; }
            set
            {
                _SpareMoney = value;
                RaisePropertyChanged("SpareMoney");
            }
        }

        private decimal? _PayMoney;
        public decimal? PayMoney
        {
            get { return _PayMoney; }
            set
            {
                _PayMoney = value;
                RaisePropertyChanged("PayMoney");
            }
        }
        private decimal? _ReserveMoney;

        public decimal? ReserveMoney
        {
            get { return _ReserveMoney; }
            set
            {
                _ReserveMoney = value;
                RaisePropertyChanged("ReserveMoney");
            }
        }

        private string _BeginTime;

        public string BeginTime
        {
            get { return _BeginTime; }
            set
            {
                _BeginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }

        private string _EndTime;

        public string EndTime
        {
            get { return _EndTime; }
            set
            {
                _EndTime = value;
                RaisePropertyChanged("EndTime");
            }
        }  
    }
}
