/*
 * Error reply with an error code string and its description text.
 */
namespace MELREVIO.Server.NewModel.XieZhu.Base
{
    public class Error
    {
        public string error { get; set; }
        public string error_description { get; set; }
    }
}
