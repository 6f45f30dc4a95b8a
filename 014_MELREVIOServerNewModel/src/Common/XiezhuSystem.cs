/*
 * Holds a URL, username, password, on/off flag, type name and hotel code for a Xiezhu connection,
 * stored as given.
 */
namespace MELREVIO.Server.NewModel.Common
{
    public class XiezhuSystem
    {
        public string Url { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool IsOpen { get; set; }
        public string TypeName { get; set; }
        public string HotelCode { get; set; }
    }
}
