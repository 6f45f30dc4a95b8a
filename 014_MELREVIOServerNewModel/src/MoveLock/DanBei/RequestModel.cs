/*
 * Open and close request bodies for a lock service, plus the open response. The response nests a
 * result that carries a ticket and an mtoken. Both requests also carry an mtoken field, and the
 * begin and end times are sent as strings.
 */
namespace MELREVIO.Server.NewModel.MoveLock.DanBei
{
    public class RequestOpenLockModel
    {
        public string deviceId { get; set; }
        public string password { get; set; }
        public string pwdType { get; set; }
        public string mtoken { get; set; }
        public string beginTime { get; set; }
        public string endTime { get; set; }
    }

    public class ResponeOpenLockModel
    {
        public string message { get; set; }
        public string status { get; set; }
        public result result { get; set; }
    }

    public class result
    {
        public string ticket { get; set; }
        public string mtoken { get; set; }
    }

    public class RequestCloseLockModel
    {
        public string deviceId { get; set; }
        public string pwdType { get; set; }
        public string pwdID { get; set; }
        public string mtoken { get; set; }
    }

}
