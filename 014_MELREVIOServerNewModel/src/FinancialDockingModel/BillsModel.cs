using System;

namespace MELREVIO.Server.NewModel.FinancialDockingModel
{
    /// <summary>
    /// Header of a purchase bill exchanged with the accounting system; its lines are BuyBillsModel
    /// rows.
    /// </summary>
    public class BuyBillModel
    {
        /// <summary>
        /// ID
        /// </summary>
        public string CID { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>

        public string CBillCode { get; set; }

        /// <summary>
        /// 单据日期
        /// </summary>

        public DateTime DBillDate { get; set; }
        /// <summary>
        /// 供应商编码
        /// </summary>

        public string CVenCode { get; set; }

        /// <summary>
        /// 供应商名称
        /// </summary>

        public string CVenName { get; set; }

        /// <summary>
        /// 部门编码
        /// </summary>

        public string CDeptCode { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>
        public string CDeptName { get; set; }

        /// <summary>
        /// 业务员编码
        /// </summary>

        public string CPersonCode { get; set; }

        /// <summary>
        /// 业务员名
        /// </summary>

        public string CPersonName { get; set; }

        /// <summary>
        /// 原币金额
        /// </summary>

        public decimal IHeadMoney { get; set; }

        /// <summary>
        /// 备注
        /// </summary>

        public string CMemo { get; set; }

        /// <summary>
        /// 上传日期
        /// </summary>

        public DateTime DUploadDate { get; set; }

        /// <summary>
        /// 是否被UFIDA使用1代表已被使用(已签字)0代表未被使用
        /// </summary>

        public short IIsUFUse { get; set; }

        /// <summary>
        /// UFIDA被使用时间(签字时间)
        /// </summary>

        public DateTime DUFUseDate { get; set; }
        /// <summary>
        /// 金蝶单号
        /// </summary>

        public string CUFUseBillCode { get; set; }
    }

    /// <summary>
    /// One line of a purchase bill.
    /// </summary>
    public class BuyBillsModel
    {
        /// <summary>
        /// ID
        /// </summary>
        public string CIDs { get; set; }

        /// <summary>
        /// 单据表头ID
        /// </summary>
        public string CID { get; set; }


        /// <summary>
        /// 存货编码  
        /// </summary>

        public string cItemCode { get; set; }

        /// <summary>
        /// 存货名称
        /// </summary>

        public string cItemName { get; set; }

        /// <summary>
        /// 物料类型编码 取ReCh客人属性
        /// </summary>

        public string cItemTypeCode { get; set; }

        /// <summary>
        /// 物料类型名称 取ReCh客人属性
        /// </summary>

        public string cItemTypeName { get; set; }

        /// <summary>
        /// 原币金额  
        /// </summary>

        public decimal iBodyMoney { get; set; }


    }


    /// <summary>
    /// Header of a sales bill exchanged with the accounting system.
    /// </summary>
    public class SellBillModel
    {
        /// <summary>
        /// ID
        /// </summary>
        public System.Guid CID { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>

        public string CBillCode { get; set; }

        /// <summary>
        /// 单据日期
        /// </summary>

        public DateTime DBillDate { get; set; }

        /// <summary>
        /// 客户编码 
        /// </summary>

        public string CCusCode { get; set; }

        /// <summary>
        /// 客户名称 
        /// </summary>

        public string CCusName { get; set; }

        /// <summary>
        /// 部门编码 
        /// </summary>

        public string CDeptCode { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>

        public string CDeptName { get; set; }

        /// <summary>
        /// 业务员编码
        /// </summary>

        public string CPersonCode { get; set; }

        /// <summary>
        /// 业务员名
        /// </summary>

        public string CPersonName { get; set; }

        /// <summary>
        /// 原币金额
        /// </summary>

        public decimal IHeadMoney { get; set; }

        /// <summary>
        /// 备注
        /// </summary>

        public string CMemo { get; set; }

        /// <summary>
        /// 上传日期
        /// </summary>

        public DateTime DUploadDate { get; set; }

        /// <summary>
        /// 是否被UFIDA使用1代表已被使用(已签字)0代表未被使用
        /// </summary>

        public short IIsUFUse { get; set; }

        /// <summary>
        /// UFIDA被使用时间(签字时间)
        /// </summary>

        public DateTime DUFUseDate { get; set; }

        /// <summary>
        /// 金蝶单号
        /// </summary>

        public string CUFUseBillCode { get; set; }
    }

    /// <summary>
    /// One line of a stock bill; CIDs is the line id and CID the header id.
    /// </summary>
    public class StockBillsModel
    {
        /// <summary>
        /// ID
        /// </summary>
        public string CIDs { get; set; }

        /// <summary>
        /// 单据表头ID
        /// </summary>
        public string CID { get; set; }


        /// <summary>
        /// 存货编码  
        /// </summary>

        public string cItemCode { get; set; }

        /// <summary>
        /// 存货名称
        /// </summary>

        public string cItemName { get; set; }

        /// <summary>
        /// 物料类型编码 取ReCh客人属性
        /// </summary>

        public string cItemTypeCode { get; set; }

        /// <summary>
        /// 物料类型名称 取ReCh客人属性
        /// </summary>

        public string cItemTypeName { get; set; }

        /// <summary>
        /// 原币金额  
        /// </summary>

        public decimal iBodyMoney { get; set; }

    }

    /// <summary>
    /// Header of a sales settlement bill exchanged with the accounting system.
    /// </summary>
    public class SellCloseBillModel
    {
        /// <summary>
        /// ID
        /// </summary>
        public string CID { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>

        public string CBillCode { get; set; }

        /// <summary>
        /// 单据日期
        /// </summary>

        public DateTime DBillDate { get; set; }

        /// <summary>
        /// 客户编码 
        /// </summary>

        public string CCusCode { get; set; }

        /// <summary>
        /// 客户名称 
        /// </summary>

        public string CCusName { get; set; }

        /// <summary>
        /// 部门编码 
        /// </summary>

        public string CDeptCode { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>

        public string CDeptName { get; set; }

        /// <summary>
        /// 价格政策编码
        /// </summary>

        public string cSSCode { get; set; }

        /// <summary>
        /// 价格政策名
        /// </summary>

        public string cSSName { get; set; }

        /// <summary>
        /// 金额
        /// </summary>

        public decimal iMoney { get; set; }

        /// <summary>
        /// 备注
        /// </summary>

        public string CMemo { get; set; }

        /// <summary>
        /// 上传日期
        /// </summary>

        public DateTime DUploadDate { get; set; }

        /// <summary>
        /// 是否被UFIDA使用1代表已被使用(已签字)0代表未被使用
        /// </summary>

        public short IIsUFUse { get; set; }

        /// <summary>
        /// UFIDA被使用时间(签字时间)
        /// </summary>

        public DateTime DUFUseDate { get; set; }

        /// <summary>
        /// 金蝶单号
        /// </summary>

        public string CUFUseBillCode { get; set; }
    }

    /// <summary>
    /// Header of a stock bill exchanged with the accounting system.
    /// </summary>
    public class StockBillModel
    {
        /// <summary>
        /// ID
        /// </summary>
        public string CID { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>

        public string CBillCode { get; set; }

        /// <summary>
        /// 单据类型
        /// </summary>

        public string cTypeCode { get; set; }

        /// <summary>
        /// 单据日期
        /// </summary>

        public DateTime dBillDate { get; set; }

        /// <summary>
        /// 部门编码 
        /// </summary>

        public string CDeptCode { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>

        public string CDeptName { get; set; }

        /// <summary>
        /// 业务员编码
        /// </summary>

        public string CPersonCode { get; set; }

        /// <summary>
        /// 业务员名
        /// </summary>

        public string CPersonName { get; set; }

        /// <summary>
        /// 原币金额
        /// </summary>

        public decimal IHeadMoney { get; set; }

        /// <summary>
        /// 备注
        /// </summary>

        public string CMemo { get; set; }

        /// <summary>
        /// 上传日期
        /// </summary>

        public DateTime DUploadDate { get; set; }

        /// <summary>
        /// 是否被UFIDA使用1代表已被使用(已签字)0代表未被使用
        /// </summary>

        public short IIsUFUse { get; set; }

        /// <summary>
        /// UFIDA被使用时间(签字时间)
        /// </summary>

        public DateTime DUFUseDate { get; set; }

        /// <summary>
        /// 金蝶单号
        /// </summary>

        public string CUFUseBillCode { get; set; }
    }
}
