/*
 * Open and close request bodies for a lock service. Both identify the device by a token and an int
 * zwavedeviceid, and the open request sends its validity window as strings along with an int
 * asynch.
 */
namespace MELREVIO.Server.NewModel.MoveLock.TianQianDiKun
{
    public class RequestCloseLockModel
    {
        public string token { get; set; }
        public string usercode { get; set; }
        public int zwavedeviceid { get; set; }
    }

    public class RequestOpenLockModel
    {
        public string token { get; set; }
        public int zwavedeviceid { get; set; }
        public string password { get; set; }
        public string validfrom { get; set; }
        public string validthrough { get; set; }
        public int asynch { get; set; }
    }
}
