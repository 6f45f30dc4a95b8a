/*
 * Lists the current hotel's virtual room types and refreshes the list after each change made
 * through the add/edit dialog, delete or enable/disable. Loading runs through AsyncLoadData and
 * sets IsBusy while the fetch runs. The IsShowDisable flag chooses between all types and those
 * with State 1. A change to it reaches MyPropertyChanged through the class's own PropertyChanged
 * event, which then reloads. Every action reloads with the current flag, so the filter stays the
 * same.
 */
namespace RoomManager.ViewModel
{
    using Common;
    using Common.Event;
    using Common.ViewModelBase;
    using MELREVIO.Client.Services;
    using MELREVIO.Server.Models.Hotel;
    using MELREVIO.Server.Models.Room;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Unity;
    using Model;
    using RoomManager.ChildWindow;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    public class VirtualRoomTypeVM : BaseViewModel
    {
        private HUser _User;

        public VirtualRoomTypeVM(IUnityContainer container, IRegionManager regionManager)
        {
            // The user is read once here, and its HotelCode is used for every later search.
            _User = Common.User.GetUser();
            // Runs before the handler below is subscribed, so the first load always shows all
            // types.
            LoadData();
            base.PropertyChanged += MyPropertyChanged;
        }

        private void LoadData(bool isShowDisable = true)
        {
            base.IsBusy = true;
            // The first delegate fetches and assigns the list; the second clears IsBusy once
            // loading finishes.
            new AsyncLoadData().LoadData(() =>
            {
                TRVirtualRoomType searchModel = new TRVirtualRoomType
                {
                    HotelCode = _User.HotelCode,
                };
                // Only false narrows the search to State 1; true leaves State unset so every type
                // is returned.
                if (!isShowDisable)
                {
                    searchModel.State = 1;
                }
                VirtualRoomTypeList = ServiceConnect.RoomConnect.SearchVirtualRoomTypeInfor(searchModel);
            }, () =>
            {
                base.IsBusy = false;
            });
        }

        private bool _isShowDisable = true;
        /// <summary>
        /// 是否显示禁用
        /// </summary>
        public bool IsShowDisable
        {
            get { return _isShowDisable; }
            set
            {
                if (_isShowDisable != value)
                {
                    _isShowDisable = value;
                    // Raises "IsDisable" rather than the property's own name; MyPropertyChanged
                    // listens for that name to reload.
                    RaisePropertyChanged("IsDisable");
                }
            }
        }

        private List<VRRoomTypeViewModel> _VirtualRoomTypeList = new List<VRRoomTypeViewModel>();

        public List<VRRoomTypeViewModel> VirtualRoomTypeList
        {
            get { return _VirtualRoomTypeList; }
            set
            {
                _VirtualRoomTypeList = value;
                RaisePropertyChanged("VirtualRoomTypeList");
            }
        }

        private void MyPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsDisable"))
            {
                LoadData(IsShowDisable);
            }
        }

        public void AddItemHandle()
        {
            AddOrEditVirtualRoomTypeView child = new AddOrEditVirtualRoomTypeView(null);
            child.ShowDialog();
            // The list reloads only when the dialog returns true; cancelling leaves it unchanged.
            if (child.DialogResult == true)
            {
                LoadData(IsShowDisable);
            }
        }

        public void UpdateItemHandle(VRRoomTypeViewModel model)
        {
            AddOrEditVirtualRoomTypeView child = new AddOrEditVirtualRoomTypeView(model);
            child.ShowDialog();
            if (child.DialogResult == true)
            {
                // Reloading keeps the current IsShowDisable filter.
                LoadData(IsShowDisable);
            }
        }

        public void DelItemHandle(VRRoomTypeViewModel model)
        {
            // Only the Id is sent; the message and reload happen only when the service reports
            // success.
            TRVirtualRoomType delModel = new TRVirtualRoomType
            {
                Id = model.Id,
            };
            var result = ServiceConnect.RoomConnect.DeleteTRVirtualRoomType(delModel);
            if (result)
            {
                ShowMsg("成功!");
                LoadData(IsShowDisable);
            }
        }

        public void IsDisableItemHandle(VRRoomTypeViewModel model)
        {
            TRVirtualRoomType isDisableModel = new TRVirtualRoomType
            {
                Id = model.Id,
                State = model.State == 1 ? (short)0 : (short)1
            };
            var result = ServiceConnect.RoomConnect.IsDisableTRVirtualRoomType(isDisableModel);
            if (result)
            {
                ShowMsg("成功!");
                LoadData(IsShowDisable);
            }
        }

        private void ShowMsg(string msg)
        {
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs
            {
                Message = msg,
            });
        }
    }
}
