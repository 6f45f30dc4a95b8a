using System;

namespace ALMERO.Common
{
    /// <summary>
    /// A singleton that holds the session id and time in static fields shared by the whole process.
    /// </summary>
    public class Session
    {
        private static string _sessionId = null;
        private static long? _sessionTime = null;

        private static readonly Session Instance = new Session();

        #region ctor
        static Session()
        {
        }

        private Session()
        {
        }

        #endregion
        public static Session GetSession { get { return Instance; } }

        /// <summary>
        /// 获取Session
        /// </summary>
        /// <returns></returns>
        public string SessionId()
        {
            if (_sessionId == null)
            {
                Random rd = new Random();
                // Random.Next excludes its upper bound, so the suffix is in the range 100..998.
                int suffix = rd.Next(100, 999);
                // The suffix is added to the timestamp as a number, not appended. For example,
                // 1700000000 + 500 gives "1700000500". The id is created once and then
                // reused.
                _sessionId = (Utils.Utils.GetTimeSpan() + suffix).ToString();
            }
            return _sessionId;
        }

        /// <summary>
        /// 获取消息发送的时间毫秒
        /// </summary>
        public long? SessionTime()
        {
            if (_sessionTime == null)
            {
                // The first call stores the current timestamp and returns it. Later calls return
                // that stored value until SetSessionTime replaces it.
                return _sessionTime = Utils.Utils.GetTimeSpan();
            }
            return _sessionTime;
        }

        public void SetSessionTime(long sessionInvalidTime)
        {
            _sessionTime = sessionInvalidTime;
        }

    }
}
