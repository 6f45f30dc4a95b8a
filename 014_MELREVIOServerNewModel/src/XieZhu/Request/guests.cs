/*
 * Guest profile sent in a request. It holds identity, certificate, contact, social handles,
 * nationality, address, car number and remark as strings, plus photho as a raw byte array that is
 * null unless set.
 */
namespace MELREVIO.Server.NewModel.XieZhu.Request
{
    public class guests
    {
        public string name { get; set; }

        public string cert_type { get; set; }

        public string cert_no { get; set; }

        public string sex { get; set; }

        public string mobile { get; set; }

        public string birthday { get; set; }

        public string email { get; set; }

        public string qq { get; set; }

        public string weixin { get; set; }

        public string nationality { get; set; }

        public string hobby { get; set; }

        public string nation { get; set; }

        public string company { get; set; }

        public string address { get; set; }

        public string car_no { get; set; }

        public string remark { get; set; }

        public byte[] photho { get; set; }

    }
}
