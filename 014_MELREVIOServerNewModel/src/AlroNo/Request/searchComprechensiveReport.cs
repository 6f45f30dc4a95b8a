/*
 * Looks up report data by hotel, business date and site code; it has no key field.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class searchComprechensiveReport
    {
        public string hotelCode { get; set; }
        public string businessdate { get; set; }
        public string site_code { get; set; }
    }
}
