/*
 * Carries mobile and openid to find a member, plus password, flag and key strings.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public  class queryMember
    {
        public string mobile { get; set; }
        public string openid { get; set; }
        public string key { get; set; }
        public string password { get; set; }
        public string flag { get; set; }
    }

   
}
