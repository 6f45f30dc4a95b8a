/*
 * Builds and saves the hour-room price table for the hour-room standard identified by SelectZCode.
 * Refresh loads every room type and the saved hour prices for that code. It then fills
 * HourRoomPriceModelList with one row per room type, taking saved values where a match exists and
 * defaults derived from the room type otherwise. SaveCommand sends the whole list to the room
 * service and, on success, raises the notify event so the owning view closes the window and
 * reloads. SelectZCode must be set before Refresh, as HourStandardVm does.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Common.Command;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using Microsoft.Practices.Prism.Commands;
using Model.RoomModels;
using Constants = Common.Constants;

namespace CheckInStandard.ViewModel
{
    /// <summary>
    /// 钟点房价格应用设置
    /// </summary>
    public class HourSettingVm:BaseViewModel
    {
        private RelayCommand _saveCommand;
        private ObservableCollection<RoomPriceModel> _HourRoomPriceModelList = new ObservableCollection<RoomPriceModel>();

        public HourSettingVm()
        {
        }
        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            var roomType = new TRRoomType();
            var roomTypeInfo = ServiceConnect.RoomConnect.SearchRRoomType(roomType);
            // The filter carries SelectZCode, so only prices for that standard come back, and the
            // code has to be set before this call.
            var hourRoomPriceInfo = ServiceConnect.RoomConnect.SearchRHourRoomPrice(new TRHourRoomPrice
            {
                ZCode = SelectZCode
            });
            // The existing collection is cleared and refilled, not replaced, so bindings keep the
            // same instance and see the changes through collection notifications.
            HourRoomPriceModelList.Clear();
            foreach (var trRoomType in roomTypeInfo)
            {
                //根据房间类型查询出客房相关的信息，如果回话空将赋予一个最初始化的值，如果不为空则将从数据库取出相应的值
                var roomPrice = hourRoomPriceInfo.FirstOrDefault(x => x.RoomCode == trRoomType.RoomTypeCode);
                var rp = new RoomPriceModel();
                if (roomPrice == null)
                {
                    // Default row: FullPrice and AddTopMoney both equal IndividualPrice,
                    // StartPrice is half of it, and AddUnitTimePrice is HoursPrice. For example,
                    // IndividualPrice 200 gives FullPrice 200, StartPrice 100 and AddTopMoney 200.
                    // Id stays null. IndividualPrice and HoursPrice must have values, since .Value
                    // on an empty nullable throws.
                    rp.Code = SelectZCode;
                    rp.RoomTypeCode = trRoomType.RoomTypeCode;
                    rp.RoomTypeName = trRoomType.RoomTypeTitle;
                    rp.FullPrice = trRoomType.IndividualPrice.Value;
                    rp.StartPrice = trRoomType.IndividualPrice.Value * (decimal)0.5;
                    rp.AddUnitTimePrice = trRoomType.HoursPrice.Value;
                    rp.AddTopMoney = trRoomType.IndividualPrice.Value;
                    rp.AdvanceRoomFee = RoomPriceModel.GetAdvanceRoomFee(trRoomType.IndividualPrice.Value);
                    rp.Id = null;
                }
                else
                {
                    // Saved row: every value comes from the stored record, including Id, HotelCode
                    // and LastModTime. Each .Value read needs that stored field to be non-null.
                    rp.Code = roomPrice.ZCode;
                    rp.RoomTypeCode = trRoomType.RoomTypeCode;
                    rp.RoomTypeName = trRoomType.RoomTypeTitle;
                    rp.FullPrice = roomPrice.Price.Value;
                    rp.StartPrice = roomPrice.StartPrice.Value;
                    rp.AddUnitTimePrice = roomPrice.AddUnitTimePrice.Value;
                    rp.AddTopMoney = roomPrice.AddTopMoney.Value;
                    rp.AdvanceRoomFee = roomPrice.Deposit.Value;
                    rp.Id = roomPrice.Id.Value;
                    rp.HotelCode = roomPrice.HotelCode;
                    rp.LastModTime = roomPrice.LastModTime.Value;
                    rp.Remark = roomPrice.Remark;
                }
                HourRoomPriceModelList.Add(rp);
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        public ICommand DelCommand
        {
            get
            {
                return new DelegateCommand<HourSettingClient>(ExcuteDelCommand);
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="obj"></param>
        private void ExcuteDelCommand(HourSettingClient obj)
        {
            // Only raises the notify event with "hourSetting", so the owner closes that window and
            // reloads; no data is removed here.
            OnNotfityViewEvent(new ShowEventArgs("hourSetting"));
        }

        /// <summary>
        /// 保存方法
        /// </summary>
        private void Save()
        {
            try
            {
                // The whole list, default rows included, is sent in one call. ERROR0 and ERROR2
                // are shown and stop the method. Any other result shows SUCCESS and raises the
                // notify event so the window closes.
                var info = ServiceConnect.RoomConnect.SaveRHourRoomPrice(HourRoomPriceModelList);
                if (info.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0 });
                    return;
                }
                if (info.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR2 });
                    return;
                }
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                OnNotfityViewEvent(new ShowEventArgs("hourSetting"));
            }
            catch (Exception)
            {
                // Exceptions are rethrown unchanged, so they reach the command's caller instead of
                // being shown as a message.
                throw;
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    _saveCommand = new RelayCommand(param => Save(), param => CanSave);
                }
                return _saveCommand;
            }
        }

        /// <summary>
        /// ZCode of the hour-room standard being priced. HourStandardVm sets it from the selected
        /// row before each Refresh.
        /// </summary>
        public string SelectZCode { get; set; }

        public bool CanSave
        {
            get { return true; }
        }
        /// <summary>
        /// 价格集合
        /// </summary>
        public ObservableCollection<RoomPriceModel> HourRoomPriceModelList
        {
            get { return _HourRoomPriceModelList; }
            set { _HourRoomPriceModelList = value; RaisePropertyChanged("HourRoomPriceModelList"); }
        }
    }
}
