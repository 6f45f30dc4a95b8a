/*
 * Sets a room item's _first_value to the FirstValue of the first _hSysConstant entry whose
 * SecondValue matches the item's state code, falling back to the VC entry.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using MELREVIO.Server.Models.Hotel;
using Common.ViewModelBase;
using Model;
using System.Windows.Controls;
using Common;
using MELREVIO.Server.NewModel;

namespace RoomManager.ViewModel
{
    public partial class RoomStateViewModel : BaseViewModel, INotifyPropertyChanged
    {
        //根据房态 设置对应颜色。
        private void SetRoomStateColor(RoomMinStateModel ritem)
        {
            // Each case looks up the entry with its own code, so _hSysConstant must hold one;
            // FirstOrDefault returns null when none matches, and reading FirstValue then throws.
            switch (ritem._room_state_code)
            {
                case "OC":
                    ritem._first_value = _hSysConstant.FirstOrDefault(sys => sys.SecondValue == "OC").FirstValue; break;
                case "OD":
                    ritem._first_value = _hSysConstant.FirstOrDefault(sys => sys.SecondValue == "OD").FirstValue; break;
                case "VD":
                    ritem._first_value = _hSysConstant.FirstOrDefault(sys => sys.SecondValue == "VD").FirstValue; break;
                case "OO":
                    ritem._first_value = _hSysConstant.FirstOrDefault(sys => sys.SecondValue == "OO").FirstValue; break;
                case "VC":
                // Any code not listed above, including null, lands here, so "XX" gets the same
                // value as "VC".
                default:
                    ritem._first_value = _hSysConstant.FirstOrDefault(sys => sys.SecondValue == "VC").FirstValue; break;
            }
        }
    }
}
