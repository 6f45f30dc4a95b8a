/*
 * Names a guest to remove from a room by hotel, room number, name and card ID.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class DeleteGuestByRoom
    {
        public string hotelCode { get; set; }
        public string key { get; set; }
        public string roomNo { get; set; }
        public string name { get; set; }
        public string cardID { get; set; }
    }
}
