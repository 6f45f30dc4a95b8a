/*
 * Reserves a room number against an order, with mainorderno beside orderno and flag and remark as
 * extra strings; all names are lowercase.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class reserveRoom
    {
        public string hotelcode { get; set; }
        
        public string roomno { get; set; }
       
        public string orderno { get; set; }
        
        public string key { get; set; }
        
        public string mainorderno { get; set; }
        
        public string flag { get; set; }
        
        public string remark { get; set; }
        
    }
    
}
