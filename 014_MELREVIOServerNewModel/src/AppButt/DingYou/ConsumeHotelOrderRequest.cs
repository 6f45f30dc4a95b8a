/*
 * Carries an orid, a consume date and a key as three string properties, with no validation.
 */
namespace MELREVIO.Server.NewModel.AppButt.DingYou
{
    public class ConsumeHotelOrderRequest
    {
        public string orid
        {
            get;
            set;
        }
        public string consumeDate
        {
            get;
            set;
        }
        public string key
        {
            get;
            set;
        }
    }
}
