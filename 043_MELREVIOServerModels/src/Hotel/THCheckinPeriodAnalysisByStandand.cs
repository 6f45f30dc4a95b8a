/*
 * Extends the period totals from THCheckinPeriodAnalysis with a price-standard name and code,
 * which key the totals by price standard. Both setters only store values, with no notification or
 * validation, matching the base class.
 */
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
   public sealed class THCheckinPeriodAnalysisByStandand : THCheckinPeriodAnalysis
    {
        #region 基础属性

        private string _StandardName;
        /// <summary>
        /// StandardName and StandardCode are set separately; nothing checks that they refer to the
        /// same standard.
        /// </summary>
        private string _StandardCode;

        #endregion

        #region 对象属性
        /// <summary>
        /// 房价标准名称
        /// </summary>
        public string StandardName
        {
            get
            {
                return _StandardName; 
            }
            set
            {
                _StandardName = value;
            }
        }
        /// <summary>
        /// 房价标准代码
        /// </summary>
        public string StandardCode
        {
            get
            {
                return _StandardCode; 
            }
            set
            {
                _StandardCode = value;
            }
        }
        #endregion
    }
}
