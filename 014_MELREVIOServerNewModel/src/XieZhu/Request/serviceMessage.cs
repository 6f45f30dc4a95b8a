/*
 * Message text addressed to one hotel code.
 */
namespace MELREVIO.Server.NewModel.XieZhu.Request
{
    public class serviceMessage
    {
        public string hotelcode { get; set; }

        public string message { get; set; }
    }
}
