/*
 * Wraps one GuestOutList of GuestOut entries, which is null until set.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class responsePoliceByCheckOutRoom
    {
        public List<GuestOut> GuestOutList { get; set; }
    }
}
