/*
 * Returns one member's profile: hotel, identity, card and phone, with consumeMoney and integral as
 * strings and memberTypeCode paired with memberTypeName. memberCode has the same name as the
 * memberCode field in bookrq and BookrqMore.
 */
using MELREVIO.Server.NewModel.AlroNo.Response;

namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class queryMemberResp
    {
        public string hotelCode { get; set; }
        public string name { get; set; }
        public string consumeMoney { get; set; }
        public string idNumber { get; set; }
        public string cardNumber { get; set; }
        public string mobile { get; set; }
        public string integral { get; set; }
        public string memberTypeCode { get; set; }
        public string memberTypeName { get; set; }
        public string memberCode { get; set; }
    }
}
