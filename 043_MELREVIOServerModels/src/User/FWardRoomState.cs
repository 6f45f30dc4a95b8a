// Stand-in: FWardRoomState (远期房态的一行) was missing from the first commit. Written from its callers
// (022 IUReserveRoomService, 041 UserConnect, 008 ForwardRoomStateVM, 046 LinkForwardRoomStateVM,
// 053 RoomStateFWViewModel and RoomStateViewModel) with the members they use.
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// One row of the forward room state grid: the text of each cell, left to right. A cell may
    /// carry "text|order number".
    /// </summary>
    [Serializable]
    public class FWardRoomState : BaseViewModel
    {
        private List<string> _content;

        public FWardRoomState()
        {
            _content = null;
        }

        public List<string> Content
        {
            get { return _content; }
            set
            {
                _content = value;
                RaisePropertyChanged("Content");
            }
        }
    }
}
