/*
 * Pairs a hotel code with a price that is held as text.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class bottomPrice
    {
        public string hotelCode { get; set; }

        public string price { get; set; }
    }
}
