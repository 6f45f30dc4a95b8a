/*
 * Sends a list of guest records for one hotel with a key, so one request can carry several guests.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class EditGuestInfo
    {
        public List<guest> guests { get; set; }
        public string hotelcode { get; set; }
        public string key { get; set; }
    }
}
