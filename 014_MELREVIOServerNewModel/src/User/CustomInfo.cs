namespace MELREVIO.Server.NewModel.User
{
    /// <summary>
    /// Contract customer details used as the base of customer revenue reports.
    /// </summary>
    public class CustomInfo
    {
        /// <summary>
        /// 总账客户编码
        /// </summary>
        public string CustomerMain { get; set; }
        /// <summary>
        /// 协议客户编码
        /// </summary>
        public string CustomerCode
        {
            get;
            set;
        }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName
        {
            get;
            set;
        }
        /// <summary>
        /// 客户类别
        /// </summary>
        public string CustomerTel
        {
            // CustomerTel holds the customer category, whatever its name suggests.
            get;
            set;
        }
        /// <summary>
        /// 签单人
        /// </summary>
        public string SaleMan
        {
            get;
            set;
        }

        /// <summary>
        /// 客户类型
        /// </summary>
        public string ClassifyName
        {
            get; set;
        }
    }

    /// <summary>
    /// 客户年度收入统计列表
    /// </summary>
    public class CustomerBusinessYear : CustomInfo
    {
        /// <summary>
        /// 累计
        /// </summary>
        public decimal? TotalMoney
        {
            // Running total; it is stored, not summed here from the twelve months.
            get;
            set;
        }
        /// <summary>
        /// 一月
        /// </summary>
        public decimal? Month1
        {
            // Month values are nullable, so a month with no revenue can be null rather than 0.
            get;
            set; 
        }
        /// <summary>
        /// 二月
        /// </summary>
        public decimal? Month2
        {
            get;
            set;
        }
        /// <summary>
        /// 三月
        /// </summary>
        public decimal? Month3
        {
            get;
            set; 
        }
        /// <summary>
        /// 四月
        /// </summary>
        public decimal? Month4
        {
            get;
            set;
        }
        /// <summary>
        /// 五月
        /// </summary>
        public decimal? Month5
        {
            get; set;
        }
        /// <summary>
        /// 六月
        /// </summary>
        public decimal? Month6
        {
            get;
            set;
        }

        /// <summary>
        /// 七月
        /// </summary>
        public decimal? Month7
        {
            get;
            set;
        }

        /// <summary>
        /// 八月
        /// </summary>
        public decimal? Month8
        {
            get;
            set;
        }

        /// <summary>
        /// 九月
        /// </summary>
        public decimal? Month9
        {
            get;
            set;
        }
        /// <summary>
        /// 十月
        /// </summary>
        public decimal? Month10
        {
            get;
            set;
        }
        /// <summary>
        /// 十一月
        /// </summary>
        public decimal? Month11
        {
            get;
            set;
        }
        /// <summary>
        /// 十二月
        /// </summary>
        public decimal? Month12
        {
            get;
            set;
        }
    }
}
