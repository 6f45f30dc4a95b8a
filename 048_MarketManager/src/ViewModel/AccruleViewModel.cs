/*
 * Backs the rule list. It loads the accrual rules of activity type Constants.HDLX2 from the member
 * service and then fills in each rule's card type and hotel name from the user and hotel services.
 * Deletion asks for confirmation, calls the service, maps the returned status string to a message,
 * and always ends with a full Refresh. The constructor also registers the named
 * AddAccruleViewModel from Unity with the "AddAccrule" region. The view calls Refresh again after
 * each add or edit dialog.
 */
using System;
using System.Linq;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services;
using Common;
using Common.Event;
using Common.ShowWindow;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model;
using System.Collections.ObjectModel;
using Common.ViewModelBase;
using Model.Member;
using System.Windows.Input;

namespace MarketManager.ViewModel
{
    /// <summary>
    /// MemberPointAccRuleViewModel
    /// </summary>
    public class AccruleViewModel : BaseViewModel
    {
        private IUnityContainer _unity;
        private IRegionManager _region;
        private ObservableCollection<MemberPointExchangeModel> _memberPointModelList;
        private MemberPointExchangeModel _selectedMemberPointModel;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="unity"></param>
        /// <param name="region"></param>
        public AccruleViewModel(IUnityContainer unity, IRegionManager region)
        {
            base.DisPlayName = "积分|升级规则";
            _unity = unity;
            _region = region;
            // The region invokes this delegate to resolve the named view model from Unity when it
            // needs the "AddAccrule" content.
            _region.RegisterViewWithRegion("AddAccrule", (() => _unity.Resolve<AddAccruleViewModel>("AddAccruleViewModel")));
            // The first load happens here, so the list is filled before the view binds to it.
            Refresh();

        }

        public void Refresh()
        {
            // The whole collection is replaced, and the setter raises PropertyChanged so the bound
            // list rebinds.
            MemberPointModelList =ServiceConnect.MemberConnect.QueryTMPointAccrule(new TMActivities
            {
                ActivityType = Constants.HDLX2
            });
            // If the service returned null, the getter supplies a new empty collection, so this
            // check fails instead of throwing.
            if (MemberPointModelList.Count>0)
            {
                // The hotel list is fetched once and shared by every row lookup below.
                var hotelist = ServiceConnect.HotelConnect.SearchHHotelList(new THHotel());
                foreach (var item in MemberPointModelList)
                {
                    // This makes one service call per rule to find its card type by CardTypeId,
                    // and only the first match is used.
                    var alist = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType
                    {
                        Id = item.TMActivities.CardTypeId
                    });
                    // When no card type is found, the row gets neither a card type nor a hotel
                    // name, because the hotel lookup sits inside this branch.
                    if (alist.Count > 0)
                    {
                        item.SelectTuMemberType = alist[0];
                        // FirstOrDefault returns null when no hotel has this code, and the
                        // hotel name is then left unset.
                        var hotel = hotelist.FirstOrDefault(x => x.HotelCode == item.TMActivities.HotelCode);
                        if (hotel != null)
                            item.HotelName = hotel.Name;
                    }
                }
            }
          
            
        }
        /// <summary>
        /// 删除
        /// </summary>
        public ICommand DelCommand
        {
            // Each read creates a new command, and the bound row model arrives as the parameter.
            get { return new DelegateCommand<MemberPointExchangeModel>(ExcuteDelCommand); }
        }

        private void ExcuteDelCommand(MemberPointExchangeModel obj)
        {
            //确认删除
            var bl = UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL);
            // Any answer other than true (declined or dismissed) cancels the delete.
            if (bl != true)
                return;
            SelectedMemberPointModel = obj;
            var str=ServiceConnect.MemberConnect.DeletePointActivivies(SelectedMemberPointModel.TMAccrule);
            // ERROR0 is shown as it is, ERROR2 is shown as ERROR8, and any other string is treated
            // as success.
            if (str.Equals(Constants.ERROR0))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0 });
            }
            else if (str.Equals(Constants.ERROR2))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR8 });
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                this.MemberPointModelList.Clear();
                MemberPointModelList = ServiceConnect.MemberConnect.QueryTMPointAccrule(new TMActivities
                {
                    ActivityType = Constants.HDLX2
                });
            }
            // This runs after every outcome, so the list also reloads after a failed delete and
            // every row gets its card type and hotel name again.
            Refresh();
        }

        /// <summary>
        /// 当前数据
        /// </summary>
        public ObservableCollection<MemberPointExchangeModel> MemberPointModelList
        {
            // The lazy getter never returns null, even after the setter has stored null.
            get { return _memberPointModelList ?? (_memberPointModelList = new ObservableCollection<MemberPointExchangeModel>()); }
            set
            {
                _memberPointModelList = value;
                RaisePropertyChanged("MemberPointModelList");
            }
        }
        /// <summary>
        /// 选中项
        /// </summary>
        public MemberPointExchangeModel SelectedMemberPointModel
        {
            // Reading this creates an empty model when nothing has been selected yet.
            get { return _selectedMemberPointModel ?? (_selectedMemberPointModel = new MemberPointExchangeModel()); }
            set
            {
                _selectedMemberPointModel = value;
                RaisePropertyChanged("SelectedMemberPointModel");
            }
        }


    }
}
