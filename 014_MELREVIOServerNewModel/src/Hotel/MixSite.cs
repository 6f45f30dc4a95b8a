/*
 * Holds one site entry of a hotel: a short business source, the hotel code, the site code and the
 * site name.
 */
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
    public class MixSite : BaseViewModel
    {
        public short BusinessSource { set; get; }

        public string HotelCode { set; get; }

        public string SiteCode { set; get; }

        public string SiteName { set; get; }
    }
}
