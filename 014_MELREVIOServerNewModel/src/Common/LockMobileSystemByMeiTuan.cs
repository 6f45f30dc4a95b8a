/*
 * Extends LockMobileSystem with a URL, partner and business account fields, city and poi codes and
 * names, and an appid with app_secret, all as plain string properties.
 */
namespace MELREVIO.Server.NewModel.Common
{
    public class LockMobileSystemByMeiTuan : LockMobileSystem
    {
        public string URL { get; set; }

        public string partnerId { get; set; }

        public string bizAccountId { get; set; }

        public string bizLogin { get; set; }

        public string cityAdCode { get; set; }

        public string cityName { get; set; }

        public string poiId { get; set; }

        public string poiName { get; set; }


        public string appid { get; set; }
        public string app_secret { get; set; }
       
    }
}
