/*
 * Requests a hotel's building data using only a hotel code and key.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class GetBuildingInfo
    {
        public string hotelcode { get; set; }
        public string key { get; set; }
    }
}
