/*
 * Keeps one process-wide session id and session time in static fields, behind a single instance
 * reached through GetSession. The id is created on first request and then reused. The time is
 * likewise reused until SetSessionTime replaces it.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Common
{
    public class Session
    {
        private static string _sessionId;
        private static long? _sessionTime;
        private static readonly Session Instance;

        static Session()
        {
            _sessionId = null;
            Instance = new Session();
        }

        private Session() { }

        public static Session GetSession
        {
            get
            {
                return Instance;
            }
        }
        public string SessionId()
        {
            if (_sessionId == null)
            {
                byte[] bytes = new byte[4];
                using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
                {
                    rng.GetBytes(bytes);
                }
                // The unsigned value modulo 899 is 0 to 898, so rNum ranges from 100 to 998 and is
                // added to the Utils.GetTimeSpan value before conversion to text.
                int rNum = 100 + (int)(BitConverter.ToUInt32(bytes, 0) % 899);
                _sessionId = (Utils.Utils.GetTimeSpan()+ rNum).ToString();
            }
            return _sessionId;
        }

        public long? SessionTime()
        {
            if (_sessionTime == null)
            {
                _sessionTime = Common.Utils.Utils.GetTimeSpan();
            }
            return _sessionTime;

        }

        public void SetSessionTime(long sessionInvalidTime)
        {
            _sessionTime = sessionInvalidTime;
        }

        public void MoveSessionId()
        {
            if (_sessionId == null) return;
            // Does nothing before an id exists; otherwise it passes the id to
            // UserConnect.MoveSessionId and leaves the cached id unchanged.
            MELREVIO.Client.Services.ServiceConnect.UserConnect.MoveSessionId(_sessionId);
        }
    }
}
