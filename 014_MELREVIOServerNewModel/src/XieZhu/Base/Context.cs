/*
 * Response envelope holding a result string, a message string and an optional Body.
 */
namespace MELREVIO.Server.NewModel.XieZhu.Base
{
    public class Context
    {
        public string result { get; set; }
        public string resMessage { get; set; }
        public Body Body { get; set; }
    }
}
