/*
 * One top-up promotion for a hotel: its name, time window, present mode and present amounts. Each
 * value is a string, and nothing here parses it or checks its range.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class memeberStoreActiveDetail
    {
        public string hotel_code { get; set; }

        public string activities_name { get; set; }

        public string begin_time { get; set; }

        public string end_time { get; set; }

        public string present_mode { get; set; }

        public string present_recharge { get; set; }

        public string present_amount { get; set; }

        public string present_point { get; set; }
    }
}
