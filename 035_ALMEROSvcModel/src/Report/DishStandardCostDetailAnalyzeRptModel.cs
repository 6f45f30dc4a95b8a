// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.DishStandardCostDetailAnalyzeRptModel），成员按调用方（009、022、031）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 菜品标准成本明细分析报表查询条件与结果
    /// </summary>
    [Serializable]
    public class DishStandardCostDetailAnalyzeRptModel : BaseViewModel
    {
        /// <summary>
        /// Both nullable bounds default to null, and nothing here requires them to be set together
        /// or checks their order.
        /// </summary>
        private DateTime? _beginTime;
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; RaisePropertyChanged("BeginTime"); }
        }

        /// <summary>
        /// A null DinnerType and a DinnerType of 0 are different states. Reading .Value while it is
        /// null throws InvalidOperationException, so readers check HasValue first.
        /// </summary>
        private int? _dinnerType;
        public int? DinnerType
        {
            get { return _dinnerType; }
            set { _dinnerType = value; RaisePropertyChanged("DinnerType"); }
        }

        /// <summary>
        /// DishName is kept exactly as assigned, with no trimming or length limit in this class.
        /// </summary>
        private string _dishName;
        public string DishName
        {
            get { return _dishName; }
            set { _dishName = value; RaisePropertyChanged("DishName"); }
        }

        private string _dishTypeCode;
        public string DishTypeCode
        {
            get { return _dishTypeCode; }
            set { _dishTypeCode = value; RaisePropertyChanged("DishTypeCode"); }
        }

        private DateTime? _endTime;
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged("EndTime"); }
        }

        /// <summary>
        /// HotelCode, SiteCode and WhereSiteCode are independent strings defaulting to null, and
        /// none is derived from another.
        /// </summary>
        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        /// <summary>
        /// The setter raises the literal "WhereSiteCode" after storing, so that string must be
        /// renamed along with the property to keep notifications matched.
        /// </summary>
        private string _whereSiteCode;
        public string WhereSiteCode
        {
            get { return _whereSiteCode; }
            set { _whereSiteCode = value; RaisePropertyChanged("WhereSiteCode"); }
        }
    }
}
