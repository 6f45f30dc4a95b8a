/*
 * Serializable holder for a WeChat login-session reply: openid, session_key and unionid, or
 * errcode and errmsg.
 */
using System;

namespace ALMERO.SvcModel.Wxdc.Data
{
    [Serializable]
    public class WxLoginSession
    {
        public string openid { get; set; }
        public string session_key { get; set; }
        public string unionid { get; set; }
        public string errcode { get; set; }
        public string errmsg { get; set; }
    }
}
