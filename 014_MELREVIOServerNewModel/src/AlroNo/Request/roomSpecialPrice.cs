/*
 * Has the same shape as roomHourPrice, except that the room type property is RoomTypeCode with a
 * capital R.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class roomSpecialPrice
    {
        public string hotelCode { get; set; }
        public string projectCode { get; set; }
        public string roomNo { get; set; }
        public string RoomTypeCode { get; set; }
        public string key { get; set; }
    }
}
