/*
 * List wrapper for promotion details; the list is null until it is assigned.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class memeberStoreActiveResp
    {
        public List<memeberStoreActiveDetail> memeberStoreActiveList { get; set; }
    }
}
