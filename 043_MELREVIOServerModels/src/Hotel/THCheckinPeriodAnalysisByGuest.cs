/*
 * Adds a guest-source label to the period totals inherited from THCheckinPeriodAnalysis, so an
 * instance pairs those totals with one source. Its setter only stores the value.
 */
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
   public sealed class THCheckinPeriodAnalysisByGuest : THCheckinPeriodAnalysis
    {
        #region 基础属性

        private string _GuestSource;  

        #endregion

        #region 对象属性

        /// <summary>
        /// 客源来源
        /// </summary>
        public string GuestSource
        {
            get
            {
                return _GuestSource;
            }
            set
            {
                _GuestSource = value;
            }
        }
        #endregion
    }
}
