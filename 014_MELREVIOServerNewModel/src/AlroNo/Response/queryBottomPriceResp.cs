/*
 * Wraps a list of bottomPrice entries; the list is null until it is assigned.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class queryBottomPriceResp
    {
        public List<bottomPrice> bottomPriceList { get; set; }
    }
}
