/*
 * Client-side account balance queries against the hotel service: each public method calls the
 * IHAccounts service through CommonServiceInvoke and reshapes the reply. Hashtable rows from the
 * service are mapped to Accounts by QueryAccounts. The per-category totals in TUOrderAcc are read
 * with null as 0, rounded to two places, and combined into Zxf, Zsk, OtherReceivables and Ye,
 * which is then labelled by sign. SearchHAccountsAndBalance does this itself for a non-default
 * maleCode, adding GFE from flagged rows; with the default "#" it hands the totals to
 * SelectAccountsYuee.
 */
using System.Linq;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using Model;
using Model.Common;
using ICSharpCode.SharpZipLib.Zip;
using Model.HotelModels;
using Model.UserModels;
using MELREVIO.Server.NewModel.Account;
using MELREVIO.Shared.ServiceInvoke;

namespace MELREVIO.Client.Services.ServiceConnect
{

    public partial class HotelConnect
    {
        /// <summary>
        /// 查询账户列表及总余额
        /// </summary>
        /// <method>SearchHAccountsAndBalance(THAccounts thAccounts)</method>
        /// <access>public</access>
        /// <creatdate>2015-11-17</creatdate>
        /// <param name="thAccounts">查询参数</param>
        /// <returns>查询结果BalanceMode<Accounts>最多100条记录及余额</returns>
        public static BalanceMode<Accounts> SearchHAccountsAndBalance(THAccounts thAccounts, string maleCode = "#")
        {
            // balance is what every path returns; its List is set from the service rows, and its
            // OrderAccount is either filled field by field below or replaced wholesale by
            // SelectAccountsYuee.
            var balance = new BalanceMode<Accounts>();
            try
            {
                // One service round trip returns both the row list and the aggregated TuOrderAcc
                // totals used below.
                Balance<System.Collections.Hashtable> templist =
                    CommonServiceInvoke.Invoke<IHAccounts, Balance<System.Collections.Hashtable>>(client => client.SearchHAccountsAndBalance(thAccounts));

                // Rows come back as hashtables; QueryAccounts maps them to Accounts, here with its
                // flag fixed to false, whereas the paged query passes isstrong.
                balance.List = QueryAccounts(templist.List, false);

                //需要重新计算相关余额
                if (!maleCode.Equals("#"))
                {
                    //交易的相关操作要重新计算余额
                    balance.OrderAccount.Ff = System.Math.Round(templist.TuOrderAcc.Ff ?? 0, 2);
                    // Reached for any maleCode other than "#". Each service total is copied with
                    // null read as 0 and rounded to two places; Ff just above is handled the same
                    // way.
                    balance.OrderAccount.Sp = System.Math.Round(templist.TuOrderAcc.Sp ?? 0, 2);
                    balance.OrderAccount.Cy = System.Math.Round(templist.TuOrderAcc.Cy ?? 0, 2);
                    balance.OrderAccount.Ysq = System.Math.Round(templist.TuOrderAcc.Ysq ?? 0, 2);
                    balance.OrderAccount.Hydb = System.Math.Round(templist.TuOrderAcc.Hydb ?? 0, 2);
                    balance.OrderAccount.Xj = System.Math.Round(templist.TuOrderAcc.Xj ?? 0, 2);
                    balance.OrderAccount.Yhk = System.Math.Round(templist.TuOrderAcc.Yhk ?? 0, 2);
                    // ZfbPay and WxPay are copied unrounded; only their sum, WxZfbPay, is rounded,
                    // two lines below.
                    balance.OrderAccount.ZfbPay = templist.TuOrderAcc.ZfbPay ?? 0;
                    balance.OrderAccount.WxPay = templist.TuOrderAcc.WxPay ?? 0;
                    balance.OrderAccount.Hyk = System.Math.Round(templist.TuOrderAcc.Hyk ?? 0, 2);

                    balance.OrderAccount.Qtsk = System.Math.Round(templist.TuOrderAcc.Qtsk ?? 0, 2);
                    balance.OrderAccount.WxZfbPay = balance.OrderAccount.ZfbPay + balance.OrderAccount.WxPay;
                    balance.OrderAccount.WxZfbPay = System.Math.Round(balance.OrderAccount.WxZfbPay ?? 0, 2);
                    balance.OrderAccount.ExistDeposit = System.Math.Round(templist.TuOrderAcc.ExistDeposit ?? 0, 2);

                    balance.OrderAccount.Unit = System.Math.Round(templist.TuOrderAcc.Unit ?? 0, 2);
                    balance.OrderAccount.Medi = System.Math.Round(templist.TuOrderAcc.Medi ?? 0, 2);
                    balance.OrderAccount.Grr = System.Math.Round(templist.TuOrderAcc.Grr ?? 0, 2);
                    balance.OrderAccount.Grc = System.Math.Round(templist.TuOrderAcc.Grc ?? 0, 2);
                    balance.OrderAccount.Groupr = System.Math.Round(templist.TuOrderAcc.Groupr ?? 0, 2);
                    balance.OrderAccount.Groupc = System.Math.Round(templist.TuOrderAcc.Groupc ?? 0, 2);
                    balance.OrderAccount.Third = System.Math.Round(templist.TuOrderAcc.Third ?? 0, 2);

                    balance.OrderAccount.Md = System.Math.Round(templist.TuOrderAcc.Md ?? 0, 2);
                    balance.OrderAccount.Zp = System.Math.Round(templist.TuOrderAcc.Zp ?? 0, 2);
                    balance.OrderAccount.Djq = System.Math.Round(templist.TuOrderAcc.Djq ?? 0, 2);
                    balance.OrderAccount.Fq = System.Math.Round(templist.TuOrderAcc.Fq ?? 0, 2);
                    balance.OrderAccount.Zdy = System.Math.Round(templist.TuOrderAcc.Zdy ?? 0, 2);
                    // These lines round values OrderAccount already holds, not service totals,
                    // turning null into 0; Zxf, Zsk and Ye are recomputed after the row loop, and
                    // GFE becomes the starting value of its sum.
                    balance.OrderAccount.Zxf = System.Math.Round(balance.OrderAccount.Zxf ?? 0, 2);
                    balance.OrderAccount.Zsk = System.Math.Round(balance.OrderAccount.Zsk ?? 0, 2);
                    balance.OrderAccount.Settle = System.Math.Round(balance.OrderAccount.Settle ?? 0, 2);
                    balance.OrderAccount.Unsettle = System.Math.Round(balance.OrderAccount.Unsettle ?? 0, 2);
                    balance.OrderAccount.GFE = System.Math.Round(balance.OrderAccount.GFE ?? 0, 2);
                    balance.OrderAccount.Ye = System.Math.Round(balance.OrderAccount.Ye ?? 0, 2);
                    // OtherReceivables is Grc + Groupc + Third; Grr and Groupr are copied above
                    // but are not part of it.
                    balance.OrderAccount.OtherReceivables = System.Math.Round((balance.OrderAccount.Grc + balance.OrderAccount.Groupc + balance.OrderAccount.Third) ?? 0, 2);
                    balance.OrderAccount.MeetingHYF = System.Math.Round(balance.OrderAccount.MeetingHYF ?? 0, 2);

                    // GFE adds the Money of every row whose IsMalePay is "是"; a null Money adds 0.
                    foreach (var a in balance.List)
                    {
                        if (a.IsMalePay == "是")
                        {
                            // The cast needs each such row to be a THAccounts at runtime;
                            // otherwise an InvalidCastException ends the call.
                            balance.OrderAccount.GFE = balance.OrderAccount.GFE + (((THAccounts)a).Money ?? 0);
                        }
                    }
                    balance.OrderAccount.GFE = System.Math.Round(balance.OrderAccount.GFE ?? 0, 2);
                    // Zxf = Sp + Ff, Zsk = Xj + Yhk + Hyk + Qtsk + WxZfbPay, and Ye = Zsk - Zxf -
                    // OtherReceivables. Example: Sp 300, Ff 200, Xj 400, WxZfbPay 50, the rest 0,
                    // gives Zxf 500, Zsk 450, Ye -50.
                    balance.OrderAccount.Zxf = System.Math.Round((balance.OrderAccount.Sp + balance.OrderAccount.Ff) ?? 0, 2);
                    balance.OrderAccount.Zsk = System.Math.Round((balance.OrderAccount.Xj + balance.OrderAccount.Yhk + balance.OrderAccount.Hyk + balance.OrderAccount.Qtsk + balance.OrderAccount.WxZfbPay) ?? 0, 2);
                    balance.OrderAccount.Ye = System.Math.Round((balance.OrderAccount.Zsk - balance.OrderAccount.Zxf - balance.OrderAccount.OtherReceivables) ?? 0, 2);
                    // GFE joins the balance only when No and RelaCode are both non-blank and
                    // differ; Ye -50 with GFE 80 becomes 30. The sum is not rounded again.
                    if (!string.IsNullOrWhiteSpace(thAccounts.No) && thAccounts.No != thAccounts.RelaCode && !string.IsNullOrWhiteSpace(thAccounts.RelaCode))
                    {
                        balance.OrderAccount.Ye = balance.OrderAccount.Ye + balance.OrderAccount.GFE;
                    }
                    // Ye is split into a label and a non-negative DisYe; exactly 0 falls to the
                    // else branch, labelled "应收" with DisYe 0.
                    if (balance.OrderAccount.Ye > 0)
                    {
                        balance.OrderAccount.YsYt = "应退";
                        balance.OrderAccount.DisYe = System.Math.Round(balance.OrderAccount.Ye ?? 0, 2);
                    }
                    else
                    {
                        balance.OrderAccount.YsYt = "应收";
                        // ?? binds looser than subtraction, so this is (0 - Ye) ?? 0, the
                        // magnitude of a negative balance; Ye -50 gives DisYe 50.
                        balance.OrderAccount.DisYe = System.Math.Round(0 - balance.OrderAccount.Ye ?? 0, 2);
                    }
                }
                else
                {
                    // The "#" default skips the row-based GFE and the relation-code adjustment;
                    // SelectAccountsYuee also leaves Unit, Medi, Md, Zp, Djq, Fq, Zdy and
                    // MeetingHYF at whatever a new Accounts holds.
                    balance.OrderAccount = SelectAccountsYuee(templist.TuOrderAcc, "#");
                }
            }
            catch (System.Exception)
            {
                // The bare throw rethrows service and mapping errors with their stack trace
                // intact; nothing is logged or wrapped.
                throw;
            }
            return balance;
        }

        /// <summary>
        /// 客人账户查询
        /// </summary>
        /// <method>SearchHAccountsPageForCustomerAcc(THAccounts thAccounts, PageUtil pageUtil, bool isstrong)</method>
        /// <access>public</access>
        /// <creatdate>2015-12-16</creatdate>
        /// <param name="thAccounts">查询参数</param>
        /// <returns>账号List</returns>
        public static DataPage<Accounts> SearchHAccountsPageForCustomerAcc(THAccounts thAccounts, PageUtil pageUtil, bool isstrong = false)
        {
            var freepage = new DataPage<Accounts>();
            try
            {
                // Paging happens in the service: pageUtil is sent out, and the returned page's
                // pageUtil is what the caller gets back.
                MELREVIO.Server.Models.Utils.Page<System.Collections.Hashtable> page = CommonServiceInvoke.Invoke<IHAccounts, MELREVIO.Server.Models.Utils.Page<System.Collections.Hashtable>>(client => client.SearchHAccountsPageForCustomerAcc(thAccounts, pageUtil));
                // isstrong passes through to QueryAccounts unchanged.
                freepage.List = QueryAccounts(page.List, isstrong);
                freepage.PageUtil = page.pageUtil;
            }
            catch (System.Exception)
            {
                throw;
            }
            return freepage;
        }

        /// <summary>
        /// 查询团体账户列表及账户详细信息
        /// </summary>
        /// <method>GetAllTeamData(string relaCode)</method>
        /// <access>public</access>
        /// <creatdate>2016-08-30</creatdate>
        /// <param name="relaCode"></param>
        /// <returns>List<AccStatData></returns>
        public static System.Collections.Generic.List<AccStatData> GetAllTeamData(string relaCode)
        {
            // ToList runs inside the invoke lambda, so the result is materialised before the
            // service call returns.
            return CommonServiceInvoke.Invoke<IHAccounts, System.Collections.Generic.List<AccStatData>>(client => client.GetAllTeamData(relaCode).ToList());
        }

        /// <summary>
        /// 通过查询联盟团体账户统计信息
        /// </summary>
        /// <method>GetAllianceAccStat(string relaCode)</method>
        /// <access>public</access>
        /// <creatdate>2016-09-06</creatdate>
        /// <param name="relaCode"></param>
        /// <returns>AccStatData</returns>
        public static AccStatData GetAllianceAccStat(string relaCode)
        {
            // Passes relaCode straight through and returns the service's single AccStatData.
            return CommonServiceInvoke.Invoke<IHAccounts, AccStatData>(client => client.GetAllianceAccStat(relaCode));
        }

        /// <summary>
        /// 客人账号分离计算余额
        /// </summary>
        /// <method>SelectAccountsYuee(TUOrderAcc tuOrderAcc, string maleCode, float? ldGfe)</method>
        /// <access>public</access>
        /// <creatdate>2015-12-17</creatdate>
        /// <param name="tuOrderAcc">数据库查询出的账户分离余额</param>
        /// <param name="maleCode">相关主账号模式为“主”</param>
        /// <param name="ldGfe">本单相应的木偶GFE总额</param>
        /// <returns>Accounts</returns>
        public static Accounts SelectAccountsYuee(MELREVIO.Server.Models.User.TUOrderAcc tuOrderAcc, string maleCode = "#", float? ldGfe = 0)
        {
            // Applies the same rounding and the same Zxf, Zsk and Ye formulas as the non-"#" path
            // of SearchHAccountsAndBalance, working only from tuOrderAcc: no row GFE is added and
            // no relation-code check is made.
            var account = new Accounts();
            try
            {
                account.Settle = System.Math.Round(tuOrderAcc.Settle ?? 0, 2);
                account.Unsettle = System.Math.Round(tuOrderAcc.Unsettle ?? 0, 2);
                account.Ff = System.Math.Round(tuOrderAcc.Ff ?? 0, 2);
                account.Sp = System.Math.Round(tuOrderAcc.Sp ?? 0, 2);
                account.Cy = System.Math.Round(tuOrderAcc.Cy ?? 0, 2);
                account.Ysq = System.Math.Round(tuOrderAcc.Ysq ?? 0, 2);
                account.Hydb = System.Math.Round(tuOrderAcc.Hydb ?? 0, 2);
                account.Xj = System.Math.Round(tuOrderAcc.Xj ?? 0, 2);
                account.Yhk = System.Math.Round(tuOrderAcc.Yhk ?? 0, 2);
                account.Hyk = System.Math.Round(tuOrderAcc.Hyk ?? 0, 2);
                account.ZfbPay = tuOrderAcc.ZfbPay ?? 0;
                account.WxPay = tuOrderAcc.WxPay ?? 0;
                account.Qtsk = System.Math.Round(tuOrderAcc.Qtsk ?? 0, 2);
                account.WxZfbPay = account.ZfbPay + account.WxPay;
                account.WxZfbPay = System.Math.Round(account.WxZfbPay ?? 0, 2);
                account.ExistDeposit = System.Math.Round(tuOrderAcc.ExistDeposit ?? 0, 2);

                // These round the new object's own values, turning null into 0; Zxf, Zsk and Ye
                // are recomputed a few lines below, while GFE keeps this value.
                account.Zxf = System.Math.Round(account.Zxf ?? 0, 2);
                account.Zsk = System.Math.Round(account.Zsk ?? 0, 2);
                account.GFE = System.Math.Round(account.GFE ?? 0, 2);
                account.Ye = System.Math.Round(account.Ye ?? 0, 2);

                account.Grc = System.Math.Round(tuOrderAcc.Grc ?? 0, 2);
                account.Grr = System.Math.Round(tuOrderAcc.Grr ?? 0, 2);
                account.Groupc = System.Math.Round(tuOrderAcc.Groupc ?? 0, 2);
                account.Groupr = System.Math.Round(tuOrderAcc.Groupr ?? 0, 2);
                account.Third = System.Math.Round(tuOrderAcc.Third ?? 0, 2);
                // OtherReceivables must be set after Grc, Groupc and Third, since it sums them.
                account.OtherReceivables = System.Math.Round((account.Grc + account.Groupc + account.Third) ?? 0, 2);

                account.Zxf = System.Math.Round((account.Sp + account.Ff) ?? 0, 2);
                account.Zsk = System.Math.Round((account.Xj + account.Yhk + account.Hyk + account.Qtsk + account.WxZfbPay) ?? 0, 2);
                // Zxf and Zsk have to be computed before Ye. Example: Zsk 450, Zxf 500 and
                // OtherReceivables 20 give Ye -70, so YsYt becomes "应收" and DisYe becomes 70.
                account.Ye = System.Math.Round((account.Zsk - account.Zxf - account.OtherReceivables) ?? 0, 2);
                if (account.Ye > 0)
                {
                    account.YsYt = "应退";
                    account.DisYe = System.Math.Round(account.Ye ?? 0, 2);
                }
                else
                {
                    account.YsYt = "应收";
                    // As in SearchHAccountsAndBalance, this is (0 - Ye) ?? 0, the positive
                    // magnitude of a zero or negative balance.
                    account.DisYe = System.Math.Round(0 - account.Ye ?? 0, 2);
                }
            }
            catch (System.Exception)
            {
                // Rethrows unchanged, so a null tuOrderAcc or any other failure reaches the caller
                // as is.
                throw;
            }
            return account;
        }
    }
}
