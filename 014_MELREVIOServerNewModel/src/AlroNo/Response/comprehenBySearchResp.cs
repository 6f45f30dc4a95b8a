/*
 * Query result with a business date range plus hotel and site codes, all held as strings.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class comprehenBySearchResp
    {
        public string business_start_date { get; set; }

        public string business_end_date { get; set; }

        public string hotel_code { get; set; }

        public string site_code { get; set; }

    }
}
