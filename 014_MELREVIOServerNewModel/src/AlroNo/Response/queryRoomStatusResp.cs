/*
 * Wraps one list of forwardRoomState entries; if never set, the list is null.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class queryRoomStatusResp
    {
        public List<forwardRoomState> forwardRoomStateList { get; set; }
    }
    
}
