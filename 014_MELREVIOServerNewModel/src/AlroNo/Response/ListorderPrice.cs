/*
 * Wraps a list of orderprice rows; the list is null until it is assigned.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class ListorderPrice
    {
        public List<orderprice> orderprice { get; set; }
    }
}
