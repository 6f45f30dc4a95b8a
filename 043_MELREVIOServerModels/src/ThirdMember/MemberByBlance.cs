/*
 * Holds four strings: Status, Msg, Total and Data. Each is a plain get/set over a private field
 * that starts null, with no validation, so callers must parse Total or Data themselves.
 */
namespace MELREVIO.Server.Models.ThirdMember
{
    public class MemberByBlance
    {
        private string status;

        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        private string msg;

        public string Msg
        {
            get { return msg; }
            set { msg = value; }
        }
        private string total;

        public string Total
        {
            get { return total; }
            set { total = value; }
        }
        private string data;

        public string Data
        {
            get { return data; }
            set { data = value; }
        }
    }
}
