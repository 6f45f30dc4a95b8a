/*
 * Login response with msg and code strings, plus a nested data object holding expire and token
 * strings.
 */
namespace MELREVIO.Server.NewModel.AppButt.HaiXin
{
    public class LoginResultResponse
    {
        public string msg { get; set; }
        public string code { get; set; }

        public data data { get; set; }
    }

    public class data
    {
        public string expire { get; set; }
        public string token { get; set; }
    }
}
