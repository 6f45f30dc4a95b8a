/*
 * Price for one member type on one date; both the price and the date are strings.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class memberTypePrice
    {
        public string memberTypeCode { get; set; }

        public string memberPrice { get; set; }

        public string date { get; set; }

        public string memberTypeName { get; set; }
    }
}
