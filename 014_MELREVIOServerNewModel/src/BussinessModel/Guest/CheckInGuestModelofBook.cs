/*
 * Holds a check-in name, room number and room title as three strings.
 */
namespace MELREVIO.Server.NewModel.BussinessModel.Guest
{
    public class CheckInGuestModelofBook
    {
        public string CheckInName { get; set; }
        public string CheckInRoomNo { get; set; }
        public string CheckInRoomTitle { get; set; }

    }
}
