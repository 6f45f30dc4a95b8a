/*
 * Returns a hotel's code, name and qly_code, with room_count as an int that defaults to 0.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class responseRoomCount
    {
        public string qly_code { get; set; }
        public string hotel_code { get; set; }
        public string hotel_name { get; set; }
        public int room_count { get; set; }
    }
}
