using System;
using System.Collections.Generic;

namespace ALMERO.SvcModel.Print.RealPrint
{
    /// <summary>
    /// Common body of table-based slips: header fields plus dish lines. Nothing initialises the
    /// lists, so each one may be null.
    /// </summary>
    public class PrintMainModel : BasePrintModel
    {
        /// <summary>
        /// TableNo and TableName are separate, so a slip can show a name apart from the number.
        /// </summary>
        public string TableNo { get; set; }

        public string TableName { get; set; }
        /// <summary>
        /// 类型 LogicConsts.BILL_TYPE_XXX
        /// </summary>
        public System.Nullable<short> BillType { get; set; }

        /// <summary>
        /// 账单名称
        /// </summary>
        public string BillName { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 下单时间
        /// </summary>
        public string SubmitTime { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string SiteCode { get; set; }

        /// <summary>
        /// 菜品数量
        /// </summary>
        public int? DishNumber { get; set; }

        /// <summary>
        /// 服务员名称
        /// </summary>
        public string WaiterName { get; set; }

        /// <summary>
        /// 被拆台账单打印机集合
        /// </summary>
        public List<string> PrinterList { get; set; }

        /// <summary>
        /// 打印详情
        /// </summary>
        public List<PrintDetailsModel> PrintDetailsList { get; set; }

        /// <summary>
        /// 并台台头
        /// </summary>
        public string MegerTableNoStr { get; set; }

        /// <summary>
        /// 并台清单
        /// </summary>
        public List<string> MegerTableList { set; get; }


        /// <summary>
        /// 菜品总价
        /// </summary>
        public string SumMoney { set; get; }

        /// <summary>
        /// 催菜
        /// </summary>
        public List<CheckOutBusiness> CheckOutDetail { set; get; }

        /// <summary>
        /// 点菜后直接进行拆并台打印
        /// </summary>
        public bool IsMoveChooseDishPrint { set; get; }

        /// <summary>
        /// 该台的账单设置
        /// </summary>
        public List<string> PrintBillSettingsList { get; set; }

        /// <summary>
        /// 打印机设备名称
        /// </summary>
        public string PrinterName { get; set; }

        /// <summary>
        /// 备用打印机,用于拆并台时台头里面需要打印两张账单，主要使用这个字段
        /// </summary>
        public string BackupDeviceName { get; set; }

        /// <summary>
        /// 打印的菜名
        /// </summary>
        public string PrintDishName { get; set; }
        /// <summary>
        /// 开台时间
        /// </summary>
        public System.Nullable<DateTime> OpenTime { get; set; }
        /// <summary>
        /// 打印类型
        /// </summary>
        public System.Nullable<int> PrintType { get; set; }
    }
}
