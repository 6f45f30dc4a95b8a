/*
 * Request envelope whose three parts, guests, selectGuest and serviceMessage, are separate
 * objects, each null unless set.
 */
using MELREVIO.Server.NewModel.XieZhu.Request;

namespace MELREVIO.Server.NewModel.XieZhu.Base
{
    public class request
    {
        public guests guests { get; set; }

        public selectGuest selectGuest { get; set; }

        public serviceMessage serviceMessage { get; set; }

    }
}
