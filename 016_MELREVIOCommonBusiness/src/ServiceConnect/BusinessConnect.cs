// 补写：首次提交缺少此类。016 的 ViewModel 经它调用服务（发票记录、早餐券、客单、系统常量），
// 每个方法调用一个服务契约方法，并把结果转成界面绑定的集合类型（同 021 CommonConnect 的写法）。
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Shared.Utils;

namespace MELREVIO.CommonBusiness.ServiceConnect
{
    /// <summary>
    /// 公共业务的服务调用
    /// </summary>
    public class BusinessConnect
    {
        #region 发票记录

        /// <summary>
        /// 发票记录 分页查询（pageUtil 为 null 时不分页）
        /// </summary>
        public static DataPage<THInvoiceRecords> SearchHInvoiceRecords(THInvoiceRecords thInvoiceRecords, PageUtil pageUtil)
        {
            // Each method in this class is one Invoke call: the first type argument picks the
            // service contract, the second is the type the lambda returns, and the lambda passes
            // the caller's arguments unchanged to a single contract method.
            var page = CommonServiceInvoke.Invoke<IHInvoiceRecordsService, Page<THInvoiceRecords>>(client => client.SearchHInvoiceRecords(thInvoiceRecords, pageUtil));

            // The service's Page is repacked as a DataPage: its List becomes an
            // ObservableCollection that views can bind to, and the paging state returned by the
            // server goes back to the caller for requesting the next page.
            return new DataPage<THInvoiceRecords> { List = page.List.ToObservableCollection(), PageUtil = page.pageUtil };
        }

        /// <summary>
        /// 保存发票记录
        /// </summary>
        public static bool SaveHInvoiceRecords(THInvoiceRecords thInvoiceRecords)
        {
            // The service's boolean is returned as is; this layer adds no validation or
            // conversion.
            return CommonServiceInvoke.Invoke<IHInvoiceRecordsService, bool>(client => client.SaveHInvoiceRecords(thInvoiceRecords));
        }

        /// <summary>
        /// 发票记录删除
        /// </summary>
        public static bool DeleteHInvoiceRecords(THInvoiceRecords thInvoiceRecords)
        {
            // The whole record object is sent, not a key, so the service decides which of its
            // fields identify the row to delete.
            return CommonServiceInvoke.Invoke<IHInvoiceRecordsService, bool>(client => client.DeleteHInvoiceRecords(thInvoiceRecords));
        }

        /// <summary>
        /// 获取发票记录已开发票统计
        /// </summary>
        public static Hashtable GetHInvoiecAggregated(THInvoiceRecords thInvoiceRecords)
        {
            // The Hashtable is passed through untyped, so its keys come from the service and
            // callers must know them.
            return CommonServiceInvoke.Invoke<IHInvoiceRecordsService, Hashtable>(client => client.GetHInvoiecAggregated(thInvoiceRecords));
        }

        /// <summary>
        /// 总消费额
        /// </summary>
        public static decimal GetTotalXf(TUOrderRela orderRela)
        {
            // Although it sits among the invoice methods, this goes through the order contract and
            // totals consumption for the given order relation.
            return CommonServiceInvoke.Invoke<IUOrderService, decimal>(client => client.GetTotalXf(orderRela));
        }

        #endregion

        #region 客单、系统常量

        /// <summary>
        /// 客单查询
        /// </summary>
        public static ObservableCollection<TUOrder> SearchUOrder(TUOrder uOrder)
        {
            // The service's List is converted to an ObservableCollection so list views can bind to
            // it directly.
            return CommonServiceInvoke.Invoke<IUOrderService, List<TUOrder>>(client => client.SearchUOrder(uOrder)).ToObservableCollection();
        }

        /// <summary>
        /// 查询系统常量
        /// </summary>
        public static ObservableCollection<THSysConstant> SearchHSysConstant(THSysConstant thSys)
        {
            // MemberNoPwdPayment reads the HY_DCZFXE limit through this method, filtering by Code
            // and HotelCode and taking FirstValue of the first row.
            return CommonServiceInvoke.Invoke<ISysConstantService, List<THSysConstant>>(client => client.SearchHSysConstants(thSys)).ToObservableCollection();
        }

        #endregion

        #region 早餐券

        /// <summary>
        /// 早餐券查询-分页（pageUtil 为 null 时不分页）
        /// </summary>
        public static DataPage<TUBreakfastVoucher> SearchBreakfastVoucherPage(TUBreakfastVoucher tuBreakfast, PageUtil pageUtil)
        {
            // Paging works as it does for invoice records: the filter and the paging object go
            // unchanged to the voucher contract.
            var page = CommonServiceInvoke.Invoke<IUBreakfastVoucherService, Page<TUBreakfastVoucher>>(client => client.SearchBreakfastVoucherPage(tuBreakfast, pageUtil));

            // The list and the paging state come back in a DataPage, the same shape as the invoice
            // page, so paging code can treat both pages alike.
            return new DataPage<TUBreakfastVoucher> { List = page.List.ToObservableCollection(), PageUtil = page.pageUtil };
        }

        /// <summary>
        /// 早餐券查询
        /// </summary>
        public static ObservableCollection<TUBreakfastVoucher> SearchBreakfastVoucher(TUBreakfastVoucher tuBreakfast)
        {
            // This is the unpaged voucher query; every matching row comes back as a bindable
            // collection.
            return CommonServiceInvoke.Invoke<IUBreakfastVoucherService, List<TUBreakfastVoucher>>(client => client.SearchBreakfastVoucher(tuBreakfast)).ToObservableCollection();
        }

        /// <summary>
        /// 保存早餐券
        /// </summary>
        public static bool SaveBreakfastVoucher(TUBreakfastVoucher tuBreakfast)
        {
            // Save and update are separate contract calls, so the caller chooses between insert
            // and change; no check on the record is made here.
            return CommonServiceInvoke.Invoke<IUBreakfastVoucherService, bool>(client => client.SaveBreakfastVoucher(tuBreakfast));
        }

        /// <summary>
        /// 修改早餐券
        /// </summary>
        public static bool UpdateBreakfastVoucher(TUBreakfastVoucher tuBreakfast)
        {
            // The boolean from the service is returned unchanged.
            return CommonServiceInvoke.Invoke<IUBreakfastVoucherService, bool>(client => client.UpdateBreakfastVoucher(tuBreakfast));
        }

        #endregion
    }
}
