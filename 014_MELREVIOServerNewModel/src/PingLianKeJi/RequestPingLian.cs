/*
 * Holds a posted room operation: type codes, chain, time, room and group identifiers as strings,
 * plus the list of guests.
 */
using System.Collections.Generic;


namespace MELREVIO.Server.NewModel.PingLianKeJi
{
    public class RequestPingLian
    {
        
        public string OprtType { get; set; }
        public string PostDataType { get; set; }
        public string ChainID { get; set; }
        public string PostTime { get; set; }
        public string RoomNo { get; set; }
        public string GroupID { get; set; }
        
        public  List<GuestList>  GuestList { get; set; }
    }
}
