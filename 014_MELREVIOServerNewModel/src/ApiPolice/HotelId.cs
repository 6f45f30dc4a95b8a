/*
 * Pairs a hotel identifier with a display string and holds data only.
 */
namespace MELREVIO.Server.NewModel.ApiPolice
{
    public class HotelId
    {
       public string hotelId { get; set; }
        public string display { get; set; }
    }
}
