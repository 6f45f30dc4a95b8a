/*
 * Holds a reply with status, message, total and data, all as strings. Data is plain text, so any
 * structure inside it has to be parsed by the reader.
 */
namespace MELREVIO.Server.NewModel.ThirdMember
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
