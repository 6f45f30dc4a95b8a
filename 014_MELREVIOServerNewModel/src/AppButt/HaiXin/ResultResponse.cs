/*
 * Holds the msg and code strings returned by a call.
 */
namespace MELREVIO.Server.NewModel.AppButt.HaiXin
{
    public  class ResultResponse
    {
        public string msg { get; set; }

        public string code { get; set; }
    }
}
