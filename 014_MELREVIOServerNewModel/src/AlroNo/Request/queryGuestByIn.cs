/*
 * Looks up guests in one room; the room field is named roomno.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class queryGuestByIn
    {
        public string hotelCode { get; set; }
        public string roomno { get; set; }
        public string key { get; set; }
    }
}
