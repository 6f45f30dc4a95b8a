/*
 * Wraps the guestDetail list carried in the Body of a Context response.
 */
using MELREVIO.Server.NewModel.XieZhu.Response;
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.XieZhu.Base
{
    public class Body
    {
        public List<guestDetail> guestList { get; set; }
    }
}
