/*
 * Code-behind for an add-or-edit dialog for a room's water, electricity and gas record. It passes
 * the mode and an optional model to EditWaterEleGasVM, then on save lets that view model check the
 * fields and focuses the first field it reports as invalid. When the check passes and the save
 * succeeds, the window shows a message and closes with DialogResult true.
 */
using Common.Event;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models;
using MELREVIO.Server.Models.Room;
using RoomManager.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;

namespace RoomManager.ChildWindow
{
    /// <summary>
    /// EditWaterEleGas.xaml 的交互逻辑
    /// </summary>
    public partial class EditWaterEleGas : RadWindow
    {
        private EditWaterEleGasVM _VM;
        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="isAdd">true于增加，false为修改</param>
        /// <param name="fakeModel">用于传递到editmodel的假数据</param>
        public EditWaterEleGas(bool isAdd = true, TRWaterElectricGas fakeModel = null)
        {
            InitializeComponent();
            _VM = new EditWaterEleGasVM(isAdd, fakeModel);

            this.DataContext = _VM;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // A false result tells the caller that nothing was saved.
            this.DialogResult = false;
            this.Close();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            if (_VM != null)
            {
                // CheckData reports which field failed, or None when all pass.
                switch (_VM.CheckData())
                {
                    case TipsType.RoomNo:
                        txt_room.Focus();
                        return;
                    case TipsType.CheckTime:
                        date_check.Focus();
                        return;
                    case TipsType.Water:
                        txt_water.Focus();
                        return;
                    case TipsType.Eletric:
                        txt_ele.Focus();
                        return;
                    case TipsType.Gas:
                        txt_gas.Focus();
                        return;
                    case TipsType.None:
                        break;
                    // Any result not listed here stops the save without moving focus.
                    default:
                        return;
                }

                // The view model's save is given the view model itself.
                if (_VM.ExcuteSaveCommand(_VM))
                {
                    CustomShowMessage.ShowMessage.Invoke(this, new EventHandlerArgs() { Message = "成功" });
                    // A true result lets the opener know a record was saved.
                    this.DialogResult = true;
                    this.Close();
                }
            }
        }
    }
}
