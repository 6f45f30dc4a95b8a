/*
 * Holds a reply's result and its message list as plain strings.
 */
namespace MELREVIO.Server.NewModel.PingLianKeJi
{
    public class ResponsePingLian
    {
        public string result { get; set; }
        public string msgList { get; set; }
    }
}
