/*
 * Change, close and open request bodies for a lock service. Each carries clientId, accessToken, an
 * int lockId and a long date. Start and end dates are longs, and the change and close requests
 * select the password by keyboardPwdId.
 */
namespace MELREVIO.Server.NewModel.MoveLock.TongTongSuo
{
    public class RequestChangeLockModel
    {
        public string clientId { get; set; }
        public string accessToken { get; set; }
        public int lockId { get; set; }
        public int keyboardPwdId { get; set; }
        public string newKeyboardPwd { get; set; }
        public long startDate { get; set; }
        public long endDate { get; set; }
        /// <summary>
        /// changeType, like deleteType below, is a plain int; the values it may take are not
        /// limited here.
        /// </summary>
        public int changeType { get; set; }
        public long date { get; set; }
    }

    public class RequestCloseLockModel
    {
        public string clientId { get; set; }
        public string accessToken { get; set; }
        public int lockId { get; set; }
        public int keyboardPwdId { get; set; }
        public int deleteType { get; set; }
        public long date { get; set; }
    }

    public class RequestOpenLockModel
    {
        public string clientId { get; set; }
        public string accessToken { get; set; }
        public int lockId { get; set; }
        public int keyboardPwdVersion { get; set; }
        public int keyboardPwdType { get; set; }
        public string keyboardPwdName { get; set; }
        public long startDate { get; set; }
        public long endDate { get; set; }
        public long date { get; set; }
    }
}
