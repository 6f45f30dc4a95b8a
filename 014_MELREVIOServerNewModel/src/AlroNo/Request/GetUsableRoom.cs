/*
 * Asks for free rooms of one type between two times; the start property is spelled StratTime.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class GetUsableRoom
    {
        public string StratTime { get; set; }
        public string EndTime { get; set; }
        public string RoomTypeCode { get; set; }
        public string HotelCode { get; set; }
        public string Key { get; set; }
    }
}
