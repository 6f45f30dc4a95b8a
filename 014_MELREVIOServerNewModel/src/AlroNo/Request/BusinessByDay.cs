/*
 * Asks for one hotel's figures for a single date string, with a key.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class BusinessByDay
    {
        public string hotel_code { get; set; }
        public string date { get; set; }
        public string key { get; set; }
    }
}
