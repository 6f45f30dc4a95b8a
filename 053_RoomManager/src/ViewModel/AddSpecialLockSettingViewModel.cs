/*
 * Backs a dialog that adds or edits a global lock parameter record. The constructor chosen sets
 * the mode: the parameterless one starts an empty TRGlobalLockPara for adding, and the other
 * copies a given record for editing. Save calls the matching save or update service and shows
 * whatever string it returns. On success it also sends a close message to
 * AddSpecialLockSettingView through the MvvmLight messenger.
 */
using RoomManager.View;
using System.ComponentModel;
using System.Windows;
using MELREVIO.Client.Services;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Room;
using GalaSoft.MvvmLight.Messaging;
using Common;
using Common.Event;

namespace RoomManager.ViewModel
{
    /// <summary>
    /// 添加特殊锁设置视图模型
    /// </summary>
    public class AddSpecialLockSettingViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// 特殊锁参数
        /// </summary>
        private TRGlobalLockPara loackPara;
        public TRGlobalLockPara LoackPara { get { return loackPara; } set { loackPara = value; RaisePropertyChanged("LoackPara"); } }

        /// <summary>
        /// 是否是编辑模式，否则为添加模式
        /// </summary>
        private bool isEdit;

        /// <summary>
        /// 初始化添加界面
        /// </summary>
        public AddSpecialLockSettingViewModel()
        {
            isEdit = false;
            LoackPara = new TRGlobalLockPara();
        }

        /// <summary>
        /// 初始化编辑界面
        /// </summary>
        /// <param name="para"></param>
        public AddSpecialLockSettingViewModel(TRGlobalLockPara para)
        {
            isEdit = true;
            // Fields are copied into a new instance, so form edits change only this copy and not
            // the object passed in.
            LoackPara = new TRGlobalLockPara
            {
                Id = para.Id,
                HotelCode = para.HotelCode,
                InterfaceCode = para.InterfaceCode,
                LockSerialNo = para.LockSerialNo,
                LockCardNo = para.LockCardNo,
                LockSequentialNo = para.LockSequentialNo,
                LockSubcardNo = para.LockSubcardNo,

                LockMaxSerialNo = para.LockMaxSerialNo,
                LockMaxSequentialNo = para.LockMaxSequentialNo,
                LockMaxCardNo = para.LockMaxCardNo,
                LockMaxSubcardNo = para.LockMaxSubcardNo
            };
        }

        public void Save()
        {
            if (isEdit)
            {
                // The returned string is shown as-is, whether it reports success or failure.
                string msg = ServiceConnect.RoomConnect.UpdateTRGlobalLockPara(LoackPara);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = msg });
                if (msg == Constants.SUCCESS)
                {
                    // Sent only when the service returned Constants.SUCCESS; a send with a target
                    // type reaches only recipients registered as AddSpecialLockSettingView.
                    Messenger.Default.Send<GalaSoft.MvvmLight.Messaging.NotificationMessage, AddSpecialLockSettingView>(new GalaSoft.MvvmLight.Messaging.NotificationMessage("关闭窗口"));
                }
            }
            else
            {
                // Add mode uses the save service instead of update, with the same message and
                // close handling.
                string msg = ServiceConnect.RoomConnect.SaveTRGlobalLockPara(LoackPara);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = msg });
                if (msg == Constants.SUCCESS)
                {
                    Messenger.Default.Send<GalaSoft.MvvmLight.Messaging.NotificationMessage, AddSpecialLockSettingView>(new GalaSoft.MvvmLight.Messaging.NotificationMessage("关闭窗口"));
                }
            }
        }
    }
}
