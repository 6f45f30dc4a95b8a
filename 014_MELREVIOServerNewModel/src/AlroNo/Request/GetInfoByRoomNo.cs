/*
 * Looks up data for one room, given by hotel code and room number.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class GetInfoByRoomNo
    {
        public string hotelCode { get; set; }
        public string key { get; set; }
        public string roomNo { get; set; }
    }
}
