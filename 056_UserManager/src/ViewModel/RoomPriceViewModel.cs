/*
 * Edits per-room-type prices for one member type. Refresh builds one RoomPriceModel per room type,
 * using the stored price for that member type where one exists and deriving default prices from
 * the room type otherwise. SaveHandle sends the whole list to the user service and, on success,
 * raises NotfityViewEvent so the subscribed opener can reload and close the window.
 */
using Common.ViewModelBase;
using Microsoft.Practices.Unity;
using System;
using System.Linq;
using System.Windows.Input;
using Common.Command;
using Common;
using Common.Event;
using Model.RoomModels;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Commands;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services.ServiceConnect;

namespace UserManager.ViewModel
{
    public class RoomPriceViewModel : BaseViewModel
    {
        private IUnityContainer _unity;

        private RelayCommand _saveCommand;
        private ObservableCollection<RoomPriceModel> _VipRoomPriceModelList = new ObservableCollection<RoomPriceModel>();
        /// <summary>
        /// Set by the opener; Refresh uses its own parameter of the same name, which hides this
        /// property inside that method.
        /// </summary>
        public string TypeCode { get; set; }
        public RoomPriceViewModel(IUnityContainer unity)
        {
            _unity = unity;
        }

        /// <summary>
        /// 保存命令
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                    _saveCommand = new RelayCommand(param => this.SaveHandle(), param => this.CanSave);
                return _saveCommand;
            }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh(string TypeCode)
        {
            try
            {
                // All room types are fetched with an empty filter, and the stored prices are
                // fetched for this type code only.
                var ts = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType());
                var vipPrice = ServiceConnect.UserConnect.QueryURoomPrice(new TURoomPrice() { TypeCode = TypeCode });
                VipRoomPriceModelList.Clear();
                foreach (TRRoomType t1 in ts)
                {
                    RoomPriceModel m = new RoomPriceModel();
                    m.RoomTypeCode = t1.RoomTypeCode;
                    m.RoomTypeName = t1.RoomTypeTitle;
                      // The first stored price whose room type code matches is used.
                      var t=vipPrice.FirstOrDefault(x=>x.RoomtypeCode==t1.RoomTypeCode);
                    if (t==null)
                    {
                        decimal price=0;
                        // With no stored price, the member type is looked up again for each such
                        // room type: SystemDefault "0" takes the room's individual price, and any
                        // other value takes its members price.
                        var typemodle = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType() { TypeCode = TypeCode }).FirstOrDefault();
                        if (typemodle.SystemDefault == "0")
                        {
                            price = t1.IndividualPrice.Value;
                        }
                        else
                        {
                            price = t1.MembersPrice.Value;
                        }
                       
                        m.Code = TypeCode;
                        m.FullPrice = price;
                        // Example: a base price of 200 gives a start price of 100, top money and
                        // advance fee both 200, and no breakfast.
                        m.StartPrice = price * (decimal)0.5;
                        m.AddUnitTimePrice = t1.HoursPrice.Value;
                        m.AddTopMoney = price;
                        m.AdvanceRoomFee = price;
                        m.BreakFastNum = 0;
                        m.Id = null;
                    }
                    else
                    {
                        m.Code = t.TypeCode;
                        m.FullPrice = t.DiscountPrice.Value;
                        m.StartPrice = t.StartPrice.Value;
                        m.AddUnitTimePrice = t.AddUnitTimePrice.Value;
                        m.AddTopMoney = t.AddTopMoney.Value;
                        m.AdvanceRoomFee = t.FirstDeposit.Value;
                        m.Id = t.Id.Value;
                        m.HotelCode = t.HotelCode;
                        m.LastModTime = t.LastModTime.Value;
                        m.Remark = t.Remark;
                        m.BreakFastNum = t.BreakfastNum.Value;
                    }
                    VipRoomPriceModelList.Add(m);
                }
            }
            catch (Exception)
            {
            	throw;
            }
        }
        
        public ICommand DelCommand
        {
            get { return new DelegateCommand<HourSettingClient >(ExcuteDelCommand); }
        }
        private void ExcuteDelCommand(HourSettingClient obj)
        {
            // The assignment sets DisPlayName to r and also passes r as the event text, the same
            // as after a successful save.
            OnNotfityViewEvent(new ShowEventArgs(DisPlayName = "r"));
        }

        public void SaveHandle()
        {
            try
            {
                // The full list is sent, including rows built from defaults whose Id is still
                // null.
                string result = ServiceConnect.UserConnect.UpdateorAddURoomPrice(VipRoomPriceModelList);
                if (result.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR0 });
                }
                else if (result.Equals(Constants.ERROR2))
                {
                    // Unlike the member type screen, ERROR2 is shown here as its own message.
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR2 });
                }
                else 
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
                    OnNotfityViewEvent(new ShowEventArgs(DisPlayName = "r"));
                }
            }
            catch (Exception)
            {
            	throw;
            }
        }      

        public ObservableCollection<RoomPriceModel> VipRoomPriceModelList
        {
            get { return _VipRoomPriceModelList; }
            set { _VipRoomPriceModelList = value; RaisePropertyChanged("VipRoomPriceModelList"); }
        }
        /// <summary>
        /// Always true, so the save command is always enabled.
        /// </summary>
        public bool CanSave
        {
            get { return true; }
        }
    }
}
