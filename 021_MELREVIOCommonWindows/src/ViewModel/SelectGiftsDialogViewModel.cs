/*
 * Base for the gift selection dialogs: GetSource fills Gifts from CommonConnect for one hotel, and
 * both commands end in CloseFunc, which asks the SelectGiftsDialog view to close through the
 * messenger. Derived classes override SaveFunc to fill Result and then call the base, which marks
 * State true before closing. Cancel closes without touching either, so State stays false and
 * Result null.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows.ServerConnect;
using MELREVIO.CommonWindows.View;
using MELREVIO.Shared.BaseModel;
using ALMERO.SvcModel.Marketing;

namespace MELREVIO.CommonWindows.ViewModel
{
    public abstract class SelectGiftsDialogViewModel : BaseViewModel
    {
        #region 字段
        private bool _state = false;
        private IEnumerable<YMStockGift> _result = null;
        private RelayCommand _cancelCommand = null;
        private RelayCommand _saveCommand = null;
        private ObservableCollection<YMStockGift> _gifts = null;
        #endregion

        #region 属性
        /// <summary>
        /// 可以选择的礼品
        /// </summary>
        public ObservableCollection<YMStockGift> Gifts
        {
            get
            {
                return _gifts;
            }
            set
            {
                _gifts = value;
                RaisePropertyChanged("Gifts");
            }
        }

        /// <summary>
        /// 确认选择命令
        /// </summary>
        public RelayCommand SaveCommand
        {
            get
            {
                // Created once and cached; it calls the virtual SaveFunc, so the derived override
                // runs.
                return _saveCommand = _saveCommand ?? new RelayCommand(SaveFunc);
            }
        }

        /// <summary>
        /// 取消选择命令
        /// </summary>
        public RelayCommand CancelCommand
        {
            get
            {
                return _cancelCommand = _cancelCommand ?? new RelayCommand(CloseFunc);
            }
        }

        /// <summary>
        /// 关闭状态 true：保存    false：取消
        /// </summary>
        public bool State
        {
            get
            {
                return _state;
            }
            // The setter is protected, so only the dialog models decide the outcome.
            protected set
            {
                _state = value;
            }
        }

        /// <summary>
        /// 选择结果
        /// </summary>
        public IEnumerable<YMStockGift> Result
        {
            get
            {
                return _result;
            }
            protected set
            {
                _result = value;
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 加载礼品信息
        /// </summary>
        /// <param name="hotelCode">礼品所属酒店编码</param>
        protected void GetSource(string hotelCode)
        {
            // Only gifts with IsDelete 0 for the given hotel are requested; Gifts is replaced as a
            // whole, raising its change notification.
            var gifts = CommonConnect.SearchYMStockGiftForList(new YMGift { HotelCode = hotelCode, IsDelete = 0 });
            Gifts = new ObservableCollection<YMStockGift>(gifts);
        }

        /// <summary>
        /// 确认操作
        /// </summary>
        protected virtual void SaveFunc()
        {
            // State must be set before CloseFunc so it is already true while the close message is
            // handled.
            State = true;
            CloseFunc();
        }

        /// <summary>
        /// 退出操作
        /// </summary>
        protected void CloseFunc()
        {
            // The message goes only to recipients of type SelectGiftsDialog registered for string
            // messages.
            Messenger.Default.Send<string, SelectGiftsDialog>("CLOSE");
        } 
        #endregion
    }
}
