/*
 * Holds the orderDetail list for one order query; the list is null until it is set.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class orderInfoResp
    {
        public List<orderDetail> orderList { get; set; }
    }
}
