/*
 * Row shapes for account-management exports. Each class's Description gives a title, and each
 * property's Description holds a label, a comma and a number counting up from 1 in declaration
 * order.
 */
using System;
using System.ComponentModel;

namespace MELREVIO.Shared.ExportModel
{
	/// <summary>
    /// 2016-09-29已审核佣金导出,//出A_账务管理/已审核佣金/已审核佣金
	/// </summary>
	[Description("已审核佣金")]
    public class RakeBackAccount
	{

		/// <summary>
		/// The smallest export, with two columns. When adding a property elsewhere, keep the
		/// label,number format and continue the numbering.
		/// </summary>
		[Description("时间,1")]
        public DateTime ConsumeTime { get; set; }

		[Description("金额,2")]
        public decimal Money { get; set; }

    }
    /// <summary>
    /// 2016-09-29连锁导出,//出A_账务管理/已结算消费(连锁交口)/已结算消费
    /// </summary>
    [Description("已结算消费")]
    public class OTASettleUnitAccount
    {

        /// <summary>
        /// Same six columns as SettleUnitAccount below, under the same class-level Description;
        /// only the Money label differs.
        /// </summary>
        [Description("消费时间,1")]
        public DateTime ConsumeTime { get; set; }

        [Description("结算时间,2")]
        public DateTime SettleTime { get; set; }

        [Description("房号,3")]
        public string RoomNo { get; set; }

        [Description("姓名,4")]
        public string Name { get; set; }

        [Description("预付金额,5")]
        public decimal Money { get; set; }

        [Description("操作员,6")]
        public string OprName { get; set; }

    }
	/// <summary>
	/// 2016-09-19已结算消费导出,//出A_账务管理/已结算消费/已结算消费-单位账务
	/// </summary>
	[Description("已结算消费")]
    public class SettleUnitAccount
	{

		/// <summary>
		/// Six columns: consumption time, settlement time, room, name, amount and operator.
		/// </summary>
		[Description("消费时间,1")]
        public DateTime ConsumeTime { get; set; }

		[Description("结算时间,2")]
        public DateTime SettleTime { get; set; }

		[Description("房号,3")]
        public string RoomNo { get; set; }

		[Description("姓名,4")]
        public string Name { get; set; }

        [Description("挂账金额,5")]
        public decimal Money { get; set; }

        [Description("操作员,6")]
        public string OprName { get; set; }

    }
    /// <summary>
    /// 2016-09-19收款导出,//出A_账务管理/收款/收款
    /// </summary>
    [Description("收款")]
    public class SKUnitAccount
    {

        /// <summary>
        /// SKUnitAccount and YSKUnitAccount share a four-column layout of time, business item,
        /// amount and Creater; only the first property's name and label differ.
        /// </summary>
        [Description("结算时间,1")]
        public DateTime SettleTime { get; set; }

        [Description("营业项目,2")]
        public string BusinessDetail { get; set; }

        [Description("结算金额,3")]
        public decimal Money { get; set; }

        [Description("结算操作员,4")]
        public string Creater { get; set; }

    }

    /// <summary>
    /// 2016-09-29未结算消费-连锁导出,//出A_账务管理/未结算消费(连锁接口)/未结算消费
    /// </summary>
    [Description("未结算消费")]
    public class OTAUnSettleUnitAccount
    {

        /// <summary>
        /// Same five columns as UnSettleUnitAccount, under the same class Description, with a
        /// different Money label. There is no SettleTime column, so the room number is column 2
        /// instead of 3.
        /// </summary>
        [Description("消费时间,1")]
        public DateTime ConsumeTime { get; set; }

        [Description("房号,2")]
        public string RoomNo { get; set; }

        [Description("姓名,3")]
        public string Name { get; set; }

        [Description("结算金额,4")]
        public decimal Money { get; set; }

        [Description("操作员,5")]
        public string OprName { get; set; }

    }
    /// <summary>
	/// 2016-09-29未结算消费非连锁,//出A_账务管理/未结算消费/未结算消费-单位账务
	/// </summary>
	[Description("未结算消费")]
    public class UnSettleUnitAccount
	{

		/// <summary>
		/// Unsettled counterpart of SettleUnitAccount: SettleTime is dropped and every later column
		/// moves up by one.
		/// </summary>
		[Description("消费时间,1")]
        public DateTime ConsumeTime { get; set; }

		[Description("房号,2")]
        public string RoomNo { get; set; }

		[Description("姓名,3")]
        public string Name { get; set; }

        [Description("挂账金额,4")]
        public decimal Money { get; set; }

        [Description("操作员,5")]
        public string OprName { get; set; }

    }
    /// <summary>
    /// 2016-09-29预收款导出,//出A_账务管理/预收款/预收款
    /// </summary>
    [Description("预收款")]
    public class YSKUnitAccount
    {

        [Description("时间,1")]
        public DateTime Time { get; set; }

        [Description("营业项目,2")]
        public string BusinessDetail { get; set; }

        [Description("金额,3")]
        public decimal Money { get; set; }

        [Description("操作员,4")]
        public string Creater { get; set; }

    }
    /// <summary>
    /// 2016-09-29账套导出,//出A_账务管理/账套/账套
    /// </summary>
    [Description("账套")]
    public class ZTUnitAccount
    {

        /// <summary>
        /// The widest export, at seven columns. SettleTime is a non-nullable DateTime, so a row
        /// that is never given a settlement time carries DateTime.MinValue.
        /// </summary>
        [Description("账套名,1")]
        public string AccountBookName { get; set; }

        [Description("挂账金额,2")]
        public decimal GuaMoeny { get; set; }

        [Description("结算金额,3")]
        public decimal CheckMoney { get; set; }

        [Description("状态,4")]
        public string State { get; set; }

        [Description("创建人,5")]
        public string Creater { get; set; }


        [Description("结账人,6")]
        public string SettleMen { get; set; }

        [Description("结账时间,7")]
        public DateTime SettleTime { get; set; }

    }
}
