/*
 * Holds a member's account, identity and contact details as plain strings, plus a password, key
 * and openid; nothing here checks or converts any value.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class ActiveMemberInfo
    {
        public string archives_no { get; set; }
        public string acc_no { get; set; }
        public string password { get; set; }
        public string name { get; set; }
        public string cert_no { get; set; }
        public string tel { get; set; }
        public string sex { get; set; }
        public string key { get; set; }
        public string openid { get; set; }
    }
}
