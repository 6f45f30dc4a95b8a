/*
 * Carries the encrypdata, ivdata and sessionkey strings, with no processing or validation.
 */
namespace ALMERO.SvcModel.Wxdc.param
{
    public class P_WxPhoneNumber
    {
        public string encrypdata { get; set; }
        public string ivdata { get; set; }

        public string sessionkey { get; set; }
    }
}
