/*
 * Wraps one GuestList of Guest entries, which is null until set.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class responsePoliceByCheckInRoom
    {
        public List<Guest> GuestList { get; set; }
    }
}
