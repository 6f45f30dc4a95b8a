/*
 * Request bodies for a lock service: add password, extend password, remove password and token
 * requests. Each carries appId, token, timestamp, signMethod and sign alongside its own fields,
 * and lockId, effectTime and invalidTime are longs. No signing happens here; the classes only hold
 * what callers fill in.
 */
namespace MELREVIO.Server.NewModel.MoveLock.DianTang
{
    public class RequestAddPwd
    {
        public string appId { get; set; }
        public string appKey { get; set; }
        public string token { get; set; }
        public long timestamp { get; set; }
        public string signMethod { get; set; }
        public string sign { get; set; }
        public long lockId { get; set; }
        public string password { get; set; }
        public long effectTime { get; set; }
        public long invalidTime { get; set; }
    }

    /// <summary>
    /// Unlike the add and remove requests, this one has no appKey field. It identifies the password
    /// by lockUserId and adds a forbidden bool.
    /// </summary>
    public class RequestExtendPwd
    {
        public string appId { get; set; }
        public string token { get; set; }
        public long timestamp { get; set; }
        public string signMethod { get; set; }
        public string sign { get; set; }
        public long lockId { get; set; }
        public string lockUserId { get; set; }
        public long effectTime { get; set; }
        public long invalidTime { get; set; }
        public bool forbidden { get; set; }
    }

    public class RequestRemovePwd
    {
        public string appId { get; set; }
        public string appKey { get; set; }
        public string token { get; set; }
        public long timestamp { get; set; }
        public string signMethod { get; set; }
        public string sign { get; set; }
        public long lockId { get; set; }
        public string lockUserId { get; set; }
    }

    /// <summary>
    /// This holds only the shared signing fields plus appKey, with no lock data.
    /// </summary>
    public class RequestTokenModel
    {
        public string appId { get; set; }

        public string token { get; set; }

        public long timestamp { get; set; }

        public string signMethod { get; set; }

        public string sign { get; set; }

        public string appKey { get; set; }
    }
}
