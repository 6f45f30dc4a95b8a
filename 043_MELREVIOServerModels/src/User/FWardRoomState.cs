// 补写：首次提交缺少此类（MELREVIO.Server.Models.User.FWardRoomState，远期房态的一行），按调用方（022 IUReserveRoomService、041 UserConnect、
// 008 ForwardRoomStateVM、046 LinkForwardRoomStateVM、053 RoomStateFWViewModel 与 RoomStateViewModel）用到的成员写出。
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
