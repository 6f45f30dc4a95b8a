/*
 * Attaches a list of guest records to one order and room; responseTogether returns orderNo, roomNo
 * and humanNum.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class together
    {
        public string hotelCode { get; set; }
        public string orderNo { get; set; }
        public string roomNo { get; set; }
        public string key { get; set; }
        public List<guest> guests { get; set; } 

    }
}
