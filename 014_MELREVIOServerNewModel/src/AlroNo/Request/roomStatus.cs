/*
 * Names a room by code and number with a status string; the status property is spelled roomSates.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class roomStatus
    {
        public string hotelCode { get; set; }
        public string roomCode { get;set ;}
        public string roomNo { get; set; }
        public string roomSates { get; set; }
        public string key { get; set; }
    }
}
