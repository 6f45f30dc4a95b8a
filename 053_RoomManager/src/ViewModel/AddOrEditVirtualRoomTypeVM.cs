/*
 * Drives a form that creates or edits a virtual room type, tied to a physical room type and a
 * sales channel. The constructor takes an optional VRRoomTypeViewModel: null means add mode, while
 * a model prefills the form and selects edit mode. LoadData fills the fixed channel list and the
 * hotel's room types before any selection is made. SaveVirtualRoomType validates the input, checks
 * the name for duplicates through ExistRommType, and calls either the add or the update service.
 * Every outcome is reported through ShowMsg, and the bool result tells the caller whether the save
 * succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
namespace RoomManager.ViewModel
{
    using Common;
    using Common.Command;
    using Common.Event;
    using Common.ViewModelBase;
    using MELREVIO.Client.Services;
    using MELREVIO.Server.Models.Hotel;
    using MELREVIO.Server.Models.Room;
    using Model;

 
    public class AddOrEditVirtualRoomTypeVM: BaseViewModel 
    {
        /// <summary>
        /// Null in add mode; in edit mode it supplies the prefill values plus the Id and
        /// VirtualTypeCode that identify the record on update.
        /// </summary>
        private VRRoomTypeViewModel _vrModel;
        /// <summary>
        /// Current user, read once in the constructor; its HotelCode scopes the room type lookup,
        /// the duplicate check and the saved record, and its UserId is stored as Creater.
        /// </summary>
        private HUser _user;
        private TRRoomType _SelectionRoomType;
        private List<TRRoomType> _rRoomTypeList;
        private string _SelectionChannel;
        private List<string> _ChannelList;
        /// <summary>
        /// Defaults to true, so a new virtual room type is saved with State 1 unless the user
        /// clears it.
        /// </summary>
        private bool _IsUse = true;
        private string _virtualName = string.Empty;
        private string _remark = string.Empty;

        /// <summary>
        /// VR房型
        /// </summary>
        public TRRoomType SelectionRoomType
        {
            get { return _SelectionRoomType; }
            set { _SelectionRoomType = value;
            base.RaisePropertyChanged("SelectionRoomType");
            }
        }
        /// <summary>
        /// RR房型列表
        /// </summary>
        public List<TRRoomType> TRRoomTypeList
        {
            get { return _rRoomTypeList; }
            set { _rRoomTypeList = value; 
            base.RaisePropertyChanged("TRRoomTypeList"); }
        }
        /// <summary>
        /// 销售渠道
        /// </summary>
        public string SelectedChannel
        {
            get { return _SelectionChannel; }
            set { _SelectionChannel= value;base.RaisePropertyChanged("SelectedChannel"); }
        }
        /// <summary>
        /// 销售渠道列表
        /// </summary>
        public List<string> Channels
        {
            get { return _ChannelList; }
            set { _ChannelList = value;base.RaisePropertyChanged("Channels"); }
        }
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsUse
        {
            get { return _IsUse; }
            set { _IsUse = value; base.RaisePropertyChanged("IsUse"); }
        }
        /// <summary>
        /// 虚拟房型名称
        /// </summary>
        public string VirtualName
        {
            get { return _virtualName; }
            set { _virtualName = value; base.RaisePropertyChanged("VirtualName"); }
        }
        /// <summary>
        /// 房型备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; base.RaisePropertyChanged("Remark"); }
        }

        /// <summary>
        /// 添加/编辑虚拟房型VM
        /// </summary>
        /// <param name="vrModel"></param>
        public AddOrEditVirtualRoomTypeVM(VRRoomTypeViewModel vrModel=null)
        {
            _vrModel = vrModel;
            // The user must be loaded before LoadData, which reads _user.HotelCode for the room
            // type query.
            _user = User.GetUser();
            LoadData();
        }
        /// <summary>
        /// 加载数据VM
        /// </summary>
        private void LoadData()
        {
            //渠道  写死房态界面不修改包含其余6类
            Channels = new List<string>() { "美团", "微订房", "官网", "去哪儿", "携程", "艺龙" };

            //RoomTypeCode  实体房型
            TRRoomTypeList = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType() { HotelCode = _user.HotelCode, ClassCode =1 }).ToList();


            // Add mode preselects the first channel and the first room type; First throws
            // InvalidOperationException if the room type query returned nothing.
            if (_vrModel==null)
            {
                SelectedChannel = Channels.First();
                SelectionRoomType = TRRoomTypeList.First();
            }
            else 
            {
                VirtualName = _vrModel.VirtualTypeName;
            // Edit mode matches by RoomTypeCode and by channel text; when no entry matches,
            // FirstOrDefault leaves that selection null.
            SelectionRoomType=TRRoomTypeList.FirstOrDefault(m =>m.RoomTypeCode ==_vrModel.RoomTypeCode);
            SelectedChannel = Channels.FirstOrDefault(m =>m.Equals(_vrModel.Channel));
            // A null State counts as 0, so only a stored State of 1 shows as in use.
            IsUse = (_vrModel.State ?? 0) == 1;
            Remark = _vrModel.Remark;
            }
        }
        /// <summary>
        /// 保存虚拟房型
        /// </summary>
        /// <returns></returns>
        public bool SaveVirtualRoomType()
        {
            try
            {
                bool isOk = false;
                // The trimmed name is what gets validated, checked for duplicates and saved, e.g.
                // "  A1 " becomes "A1".
                string vName = VirtualName.Trim();
                string rCode = SelectionRoomType.RoomTypeCode;
                if (string.IsNullOrWhiteSpace(vName))
                {
                    ShowMsg("请填写虚拟房型名称!");
                        return false;
                }
                // The name "会议室" is refused here, the same reserved title the physical room type
                // form rejects.
                if (VirtualName == "会议室")
                {
                    ShowMsg("房型名称不可用!");
                    return false;
                }
                if (string.IsNullOrWhiteSpace(rCode))
                {
                    ShowMsg("实体房型Code为空!");
                    return false;
                }
                // Checks run in order, and the first failure shows its message and returns false
                // without calling any service.
                if (_vrModel==null)
                {

                    // Any existing virtual type with this name in the same hotel blocks the add.
                    if (ExistRommType(vName))
                    {
                       ShowMsg("该虚拟房型已存在,请重命名!");
                        return false;
                    }
                    isOk = ServiceConnect.RoomConnect.AddTRVirtualRoomType(new TRVirtualRoomType()
                    {
                        VirtualTypeName = vName,
                        RoomTypeCode = rCode,
                        State = (short?)(IsUse ? 1 : 0),
                        Channel = SelectedChannel,
                        Remark = Remark,
                        Creater = _user.UserId,
                        HotelCode = _user.HotelCode,     
                    });
                }
                else 
                {
              
                    // In edit mode the duplicate check runs only when the name changed, so saving
                    // a record under its own unchanged name does not find itself as a clash.
                    if (!_vrModel.VirtualTypeName.Equals(vName))
                        {
                        if (ExistRommType(vName))
                        {
                            ShowMsg("该虚拟房型已存在,请重命名!");
                            return false;
                        }
                    }
                    // The update reuses Id and VirtualTypeCode from the original model; every
                    // other field comes from the form, and Creater is set to the current user
                    // again.
                    isOk = ServiceConnect.RoomConnect.UpdateTRVirtualRoomType(new TRVirtualRoomType()
                    {
                        VirtualTypeName = vName,
                        RoomTypeCode = rCode,
                        State = (short?)(IsUse ? 1 : 0),
                        Channel = SelectedChannel,
                        Remark = Remark,
                        Creater = _user.UserId,
                        HotelCode = _user.HotelCode,
                        Id = _vrModel.Id,
                        VirtualTypeCode = _vrModel.VirtualTypeCode,
                    });
                }
                // The outcome is always shown to the user before the result is returned.
                string strMsg = isOk ? "成功" : "失败";
               ShowMsg(strMsg);
                return isOk;
            }
            catch (Exception)
            {
                throw;

            }
            
        }

        /// <summary>
        /// 判断是否已存在相同虚拟房型，vnmae是虚拟
        /// </summary>
        /// <param name="vName"></param>
        /// <returns></returns>
        private bool ExistRommType(string vName)
        {
            // Searches by name and hotel code and treats any returned row as a clash.
            return ServiceConnect.RoomConnect.SearchTRVirtualRoomType(new TRVirtualRoomType()
            {
                VirtualTypeName = vName,
                HotelCode = _user.HotelCode
            }).Any();
        }
        /// <summary>
        /// 提示信息方法简化封装
        /// </summary>
        /// <param name="msg"></param>
        private void ShowMsg(string msg)
        {
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = msg });
        }
    }
}
