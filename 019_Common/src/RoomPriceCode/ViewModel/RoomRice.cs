/*
 * Extends the forward price record with PriceDetail, a text summary of the hourly-rate fields that
 * raises change notification when set, so a bound calendar cell updates.
 */
using MELREVIO.Server.Models.Hotel;

namespace Common.RoomPriceCode.ViewModel
{
    public class RoomRice : THRoomForwardPrice
    {
        /// <summary>
        /// 日期描述
        /// </summary>
        public string PriceDetail
        {
            get
            {

                return _priceDetail;
            }
            set
            {
                _priceDetail = value;
                this.RaisePropertyChanged("PriceDetail");
            }
        }

        private string _priceDetail;
        
    }
}
