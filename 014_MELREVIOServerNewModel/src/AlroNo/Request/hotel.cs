/*
 * Wraps a single hotel code so queryBottomPrice can list several hotels.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class hotel
    {
        public string hotelCode { get; set; }
    }
}
