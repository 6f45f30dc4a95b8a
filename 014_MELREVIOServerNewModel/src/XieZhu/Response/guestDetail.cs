/*
 * Guest record returned in Body.guestList. It has the same string fields as the guests request
 * type, name through remark, but no photo byte array. Every value is a string, birthday included,
 * so the caller handles any date parsing, and each field stays null unless it is set.
 */
namespace MELREVIO.Server.NewModel.XieZhu.Response
{
    public class guestDetail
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
        /// <summary>
        /// hobby
        /// </summary>
        public string hobby { get; set; }
        /// <summary>
        /// 民族
        /// </summary>
        public string nation { get; set; }
        /// <summary>
        /// company
        /// </summary>
        public string company { get; set; }

        public string address { get; set; }
        /// <summary>
        /// car_no
        /// </summary>
        public string car_no { get; set; }

        public string remark { get; set; }

    }
}
