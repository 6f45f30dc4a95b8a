/*
 * Carries a hotel code, login name and password for a login request.
 */
namespace MELREVIO.Server.NewModel.AppButt.HaiXin
{
    public class LoginInRequest
    {
        public string hotelCode { get; set; }
        public string loginName { get; set; }
        public string password { get; set; }
    }
}
