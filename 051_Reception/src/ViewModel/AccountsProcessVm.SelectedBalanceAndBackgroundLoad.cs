/*
 * Totals the selected account entries into consumption, receipts, other receivables and a balance,
 * and reloads account entries on a BackgroundWorker, either for a chosen settlement order or for
 * the current page. QueryBySelectOrder stores the order in selectedItemDg, which its DoWork
 * handler later reads. Both loaders set IsBusy to true before starting, and their completed
 * handlers set it back to false. Each worker is created per call, and its two handlers are
 * detached once it completes.
 */
using System;
using System.Windows;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using Common;
using Common.ViewModelBase;
using Model.HotelModels;
using Model.UserModels;
using System.ComponentModel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models;
using Customization;

namespace Reception.ViewModel
{
    public partial class AccountsProcessVm : BaseViewModel
    {
        /// <summary>
        /// 获取所选账务余额统计
        /// </summary>
        /// <returns>所选账务余额统计</returns>
        public AccountStatistics GetSelectedAccoutsBalance()
        {
            // Every accumulator starts at zero, and each addition uses Money ?? 0, so an entry
            // with no amount counts as zero. With no selected entries, every returned figure is
            // zero.
            decimal? fangFei = 0;
            decimal? other = 0;
            decimal? caiYin = 0;
            decimal? xianJin = 0;
            decimal? yinHangKa = 0;
            decimal? yaJin = 0;
            decimal? shangQuan = 0;
            decimal? huiYuanDB = 0;
            decimal? huiYuanKa = 0;
            decimal? zhaoPin = 0;
            decimal? daijinqua = 0;
            decimal? feiQieDW = 0;
            decimal? zuanJia = 0;
            decimal? guanLiRen = 0;
            decimal? guaRenChu = 0;
            decimal? guanFang = 0;
            decimal? guanJia = 0;
            decimal? thirdWalk = 0;
            decimal? mianDan = 0;
            decimal? qiTaShouKuan = 0;

            decimal? shouKuan = 0;
            // Entries are summed one by one, and each BusinessType code decides which accumulators
            // it changes.
            foreach (Accounts selectedItem in this.SelectedAccountsItems)
            {
                //集团总账，核算账目忽略男主人的
                if (this.AccountsOrders.GroupMark != null && this.AccountsOrders.GroupMark == "2" && this.AccountsOrders.Name != "团队总账务" &&selectedItem.IsMalePay!=null&&selectedItem.IsMalePay=="是")
                {
                    // An entry is skipped only when all of these hold: the order's GroupMark is
                    // "2", its Name differs from "团队总账务", and the entry's IsMalePay is "是".
                    continue;
                }
                // Codes not listed in any case reach the default branch, which sorts them by
                // prefix.
                switch (selectedItem.BusinessType)
                {
                    case "YW-SR-FF-QRZ":
                    case "YW-SR-FF-BRZ":
                    case "YW-SR-FF-ZD":
                    case "YW-SR-FF-FFZK":
                    case "YW-SR-FF-JCF":
                        // These room-charge codes feed fangFei, and fangFei is added to the
                        // consumption total below.
                        fangFei = fangFei + (selectedItem.Money ?? 0);
                        break;
                    case "YW-SR-XF-KFB":
                    case "YW-SR-XF-PC":
                    case "YW-SR-XF-HY":
                    case "YW-SR-XF-DH":
                    case "YW-SR-XF-KL":
                    case "YW-SR-XF-QT":
                        other = other + (selectedItem.Money ?? 0);
                        break;
                    // This code is added to both caiYin and other, so other already includes it
                    // and it must not be added again.
                    case "YW-SR-XF-CY":
                        caiYin = caiYin + (selectedItem.Money ?? 0);
                        other = other + (selectedItem.Money ?? 0);
                        break;
                    // Refund codes subtract. A cash refund of 100 lowers xianJin by 100, and that
                    // lowers the receipt total by 100.
                    case "YW-JS-TK-XJ":
                        xianJin = xianJin - (selectedItem.Money ?? 0);
                        break;
                    case "YW-JS-TK-YHK":
                        yinHangKa = yinHangKa - (selectedItem.Money ?? 0);
                        break;
                    // A cash deposit counts as cash received and is also added to yaJin.
                    case "YW-JS-YJ-XJ":
                        xianJin = xianJin + (selectedItem.Money ?? 0);
                        yaJin = yaJin + (selectedItem.Money ?? 0);
                        break;
                    case "YW-JS-YJ-YHK":
                        yinHangKa = yinHangKa + (selectedItem.Money ?? 0);
                        yaJin = yaJin + (selectedItem.Money ?? 0);
                        break;
                    case "YW-JS-YJ-YSQ":
                    case "YW-JS-YJ-AliYSQ":
                        // These two codes only feed shangQuan and yaJin.
                        shangQuan = shangQuan + (selectedItem.Money ?? 0);
                        yaJin = yaJin + (selectedItem.Money ?? 0);
                        break;
                    case "YW-JS-YJ-HYDB":
                        huiYuanDB = huiYuanDB + (selectedItem.Money ?? 0);
                        yaJin = yaJin + (selectedItem.Money ?? 0);
                        break;
                    case "YW-JS-SK-XJ":
                        xianJin = xianJin + (selectedItem.Money ?? 0);
                        break;
                    case "YW-JS-SK-YHK":
                        yinHangKa = yinHangKa + (selectedItem.Money ?? 0);
                        break;
                    case "YW-JS-SK-HYK":
                        huiYuanKa = huiYuanKa + (selectedItem.Money ?? 0);
                        break;
                    // Each code that adds to shouKuan counts toward the receipt total through
                    // shouKuan, not through its own accumulator.
                    case "YW-JS-GZ-DW":
                        feiQieDW = feiQieDW + (selectedItem.Money ?? 0);
                        shouKuan = shouKuan + (selectedItem.Money ?? 0);
                        break;
                    case "YW-JS-GZ-ZJ":
                        zuanJia = zuanJia + (selectedItem.Money ?? 0);
                        shouKuan = shouKuan + (selectedItem.Money ?? 0);
                        break;
                    case "YW-JS-GZ-GRR":
                        guanLiRen = guanLiRen + (selectedItem.Money ?? 0);
                        shouKuan = shouKuan + (selectedItem.Money ?? 0);
                        break;
                    // This case, along with the GFC and THIRD cases, goes into otherReceivables,
                    // which is subtracted from the balance.
                    case "YW-JS-GZ-GRC":
                        guaRenChu = guaRenChu + (selectedItem.Money ?? 0);
                        break;
                    case "YW-JS-GZ-GFR":
                        guanJia = guanJia + (selectedItem.Money ?? 0);
                        shouKuan = shouKuan + (selectedItem.Money ?? 0);
                        break;
                    case "YW-JS-GZ-GFC":
                        guanFang = guanFang + (selectedItem.Money ?? 0);
                        break;
                    case "YW-JS-MD":
                        mianDan = mianDan + (selectedItem.Money ?? 0);
                        shouKuan = shouKuan + (selectedItem.Money ?? 0);
                        break;
                    case "YW-JS-ZP":
                        zhaoPin = zhaoPin + (selectedItem.Money ?? 0);
                        shouKuan = shouKuan + (selectedItem.Money ?? 0);
                        break;
                    case "YW-JS-DJJ":
                        daijinqua = daijinqua + (selectedItem.Money ?? 0);
                        shouKuan = shouKuan + (selectedItem.Money ?? 0);
                        break;
                    case "YW-JS-FQ":
                        shouKuan = shouKuan + (selectedItem.Money ?? 0);
                        break;
                    case "YW-JS-GZ-THIRD":
                        thirdWalk = thirdWalk + (selectedItem.Money ?? 0);
                        break;
                    default:
                        // Explicit cases such as YW-JS-SK-XJ match first, so this branch only sees
                        // unlisted codes. Unlisted receipt, deposit and DJ codes add to shouKuan,
                        // unlisted refund codes subtract from it, and all other codes are ignored.
                        if (selectedItem.BusinessType.StartsWith("YW-JS-SK") || selectedItem.BusinessType.StartsWith("YW-JS-YJ") || selectedItem.BusinessType.StartsWith("YW-JS-DJ"))
                        {
                            qiTaShouKuan = qiTaShouKuan + (selectedItem.Money ?? 0);
                            shouKuan = shouKuan + (selectedItem.Money ?? 0);
                        }
                        else if (selectedItem.BusinessType.StartsWith("YW-JS-TK"))
                        {
                            qiTaShouKuan = qiTaShouKuan - (selectedItem.Money ?? 0);
                            shouKuan = shouKuan - (selectedItem.Money ?? 0);
                        }
                        break;
                }
            }
            // Total consumption is the room charges plus the other consumption items.
            decimal? others = other + fangFei;
            decimal? otherReceivables = guaRenChu + guanFang + thirdWalk;


            decimal? zsk, balance;

            // The receipt total is cash plus bank card plus member card plus every amount
            // collected in shouKuan.
            zsk = xianJin + yinHangKa + huiYuanKa + shouKuan;
            // For example, a 300 room charge and a 500 cash deposit give others = 300 and zsk =
            // 500, so balance = 200 and Ye = -200. Ye is positive only when consumption exceeds
            // receipts.
            balance = zsk - others - otherReceivables;
            return new AccountStatistics { Zxf = others, Zsk = zsk, Ye = -balance, OtherReceivables = otherReceivables };
        }
        /// <summary>
        /// 查找账目
        /// </summary>
        /// <param name="itemDg">所选结算单</param>
        public void QueryBySelectOrder(AccountsOrder itemDg)
        {
            // This must be set before RunWorkerAsync, because the DoWork handler reads it from the
            // worker thread.
            selectedItemDg = itemDg;
            //在加载账目之前加载对应结算单的图片
            this.ShowImage(itemDg);
            // IsBusy stays true until the completed handler runs.
            this.IsBusy = true;
            // A new worker is used on each call. Its handlers are removed in the completed
            // handler, so repeated queries do not pile up subscriptions.
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += OnBackgroundWorkerDoWork;
            bw.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// IsBusy is cleared before any error is rethrown, so a failed load still ends the busy
        /// state.
        /// </summary>
        void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).DoWork -= OnBackgroundWorkerDoWork;
            (sender as BackgroundWorker).RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;

            this.IsBusy = false;

            if (e.Error != null)
            {
                // An exception thrown in DoWork is carried in e.Error and is raised again here,
                // outside the worker thread.
                throw e.Error;
            }
        }

        void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // This sets the busy message shown while the entries load.
            this.BusyContent = Constants.TOOLTIPSLEEP;
            // Passing null as the second argument loads the chosen order without the PageUtil
            // paging object.
            this.LoadingAccounts(selectedItemDg, null);
        }

        /// <summary>
        /// 分页查找账目
        /// </summary>
        public void PageLoadingAcc()
        {
            // Unlike QueryBySelectOrder, this reloads entries for the current AccountsOrders and
            // shows no image.
            this.IsBusy = true;
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += OnBackgroundWorkerDoWorkPageLoadingAcc;
            bw.RunWorkerCompleted += OnBackgroundWorkerPageLoadingAccRunWorkerCompleted;
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// This mirrors the order-query completion handler: it detaches its handlers, clears
        /// IsBusy, and then rethrows any worker error.
        /// </summary>
        void OnBackgroundWorkerPageLoadingAccRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).DoWork -= OnBackgroundWorkerDoWorkPageLoadingAcc;
            (sender as BackgroundWorker).RunWorkerCompleted -= OnBackgroundWorkerPageLoadingAccRunWorkerCompleted;

            this.IsBusy = false;

            if (e.Error != null)
            {
                throw e.Error;
            }
        }

        void OnBackgroundWorkerDoWorkPageLoadingAcc(object sender, DoWorkEventArgs e)
        {
            this.BusyContent = Constants.TOOLTIPSLEEP;
            // This passes the current order together with PageUtil, so the paging object selects
            // which entries are loaded.
            this.LoadingAccounts(this.AccountsOrders, this.PageUtil);
        }
    }

}
