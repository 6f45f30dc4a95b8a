/*
 * Request bodies for a lock service. They cover an account login, an open-lock request and a close
 * request. The open request carries the lock number, password text, a similarity check, a validity
 * start and end as longs, and user details; the close request names the lock and the password
 * number.
 */
namespace MELREVIO.Server.NewModel.MoveLock.AnBan
{
    public class LoginModel
    {
        public string account { get; set; }
        public string password { get; set; }
    }

    public class RequestOpenLockModel
    {
        public string lock_no { get; set; }
        public string pwd_text { get; set; }
        public bool similarity_check { get; set; }
        public long valid_time_start { get; set; }
        public long valid_time_end { get; set; }
        public string pwd_user_name { get; set; }
        public string pwd_user_mobile { get; set; }
        public string pwd_user_idcard { get; set; }
        public string description { get; set; }
        public string extra { get; set; }
    }

    public class RequestCloseLockModel
    {
        public string lock_no { get; set; }
        public string pwd_no { get; set; }
        public string extra { get; set; }
    }
}
