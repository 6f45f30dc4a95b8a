/*
 * Has the same fields as lockRoom, including lockWhy, but is a distinct type.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class openLockRoom
    {
        public string hotel_code { get; set; }
        public string room_no { get; set; }
        public string lockWhy { get; set; }
        public string key { get; set; }
    }
}
