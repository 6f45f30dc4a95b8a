/*
 * One date and price pair, both strings, within a roomtype's listPrice.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class bookOrderPrice
    {
        public string date { get; set; }
        public string price { get; set; }
    }
}
