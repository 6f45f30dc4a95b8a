/*
 * Names one room and order in a hotel; responseCheckRoom carries the same two identifiers.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class checkroom
    {
        public string hotelCode { get; set; }
        public string roomNo { get; set; }
        public string orderNo { get; set; }
        public string key { get; set; }
    }
}
