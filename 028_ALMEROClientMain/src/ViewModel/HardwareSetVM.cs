/*
 * Backs a hardware settings dialog. The constructor fills fixed lists of card-reader types and
 * ports, and makes sure each configuration key exists through PrintSetConfig. It then loads the
 * saved member-reader, room and breakfast values into properties, each of which raises a change
 * notification on set. ExecSave writes the values back to the same keys and then sends a close
 * message through the MVVM Light messenger. It skips the close when the breakfast option is on and
 * the door-lock text is blank.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.Linq;
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;

#endregion

namespace ALMERO.Client.Main.ViewModel {
    public class HardwareSetVM : BaseViewModel {
        private bool _IsMemberChecked;
        private bool _IsRoomChecked;
        private bool _IsBreakfastVoucherChecked;
        /// <summary>
        /// Holds the breakfast locker-type text, trimmed when loaded; ExecSave requires it to be
        /// non-blank while the breakfast option is checked.
        /// </summary>
        private string _RoomDoorlock;
        private ObservableCollection<TypeModel> _typeList = new ObservableCollection<TypeModel>();
        private TypeModel _selectItem = new TypeModel();
        private ObservableCollection<Port> _portList = new ObservableCollection<Port>();
        private Port _selectPort = new Port();

        public HardwareSetVM() {
            // The first entry of each list has the same text as name and id. It is the fallback
            // selection whenever the saved value matches no entry, and keeping it selected saves
            // that text as the id.
            typeList.Add(new TypeModel() {BrandName = "请选择", BrandId = "请选择"});
            typeList.Add(new TypeModel() {BrandName = "明华URD-R310", BrandId = "MemMhURDR310"});
            typeList.Add(new TypeModel() {BrandName = "明华URD-R330", BrandId = "MemMtURDR330"});
            typeList.Add(new TypeModel() {BrandName = "明华KRF-35", BrandId = "MemKRF35"});
            typeList.Add(new TypeModel() {BrandName = "明华SRD-U100", BrandId = "MemRd100"});
            typeList.Add(new TypeModel() {BrandName = "明华SRD-U010", BrandId = "MemRd010"});
            typeList.Add(new TypeModel() {BrandName = "英泰通", BrandId = "MemberWired"});
            PortList.Add(new Port() {PortName = "请选择", PortId = "请选择"});
            PortList.Add(new Port() {PortName = "USB", PortId = "USB"});
            PortList.Add(new Port() {PortName = "COM1", PortId = "COM1"});
            PortList.Add(new Port() {PortName = "COM2", PortId = "COM2"});
            PortList.Add(new Port() {PortName = "COM3", PortId = "COM3"});
            PortList.Add(new Port() {PortName = "COM4", PortId = "COM4"});
            PortList.Add(new Port() {PortName = "COM5", PortId = "COM5"});

            selectItem = typeList.First();
            SelectPort = PortList.First();

            //会员卡
            if (!PrintSetConfig.IsExistKey("HardWareConfig.IsReaderMember")) {
                PrintSetConfig.InsertProperties("HardWareConfig.IsReaderMember");
            }
            if (!PrintSetConfig.IsExistKey("HardWareConfig.MemberReaderCom")) {
                PrintSetConfig.InsertProperties("HardWareConfig.MemberReaderCom");
            }
            if (!PrintSetConfig.IsExistKey("HardWareConfig.MemberReaderType")) {
                PrintSetConfig.InsertProperties("HardWareConfig.MemberReaderType");
            }
            var isMem= PrintSetConfig.GetIsMember();
            // The flags are stored as strings, and only exactly "1" counts as checked; "0", empty
            // or any other text leaves the box unchecked.
            IsMemberChecked = isMem == "1";
            IsRoomChecked = PrintSetConfig.GetIsRoomLocker() == "1";
            // Matches the trimmed saved reader type against BrandId, so a stored "MemRd010 "
            // selects the entry whose BrandId is "MemRd010".
            selectItem =
                typeList.Where(x => x.BrandId == PrintSetConfig.GetMemberReaderType().Trim()).ToList().FirstOrDefault();
            // An unknown or empty saved type matches nothing, and the first entry is used, so
            // selectItem is never left null.
            selectItem = selectItem == null ? typeList.First() : selectItem;
            // Does the same lookup for the port: a stored "COM3" selects COM3, while "COM9"
            // matches nothing and falls back to the first entry on the next line.
            SelectPort =
                PortList.Where(x => x.PortId == PrintSetConfig.GetMemberReaderCom().Trim()).ToList().FirstOrDefault();
            SelectPort = SelectPort == null ? PortList.First() : SelectPort;

            if (!PrintSetConfig.IsExistKey("HardWareConfig.IsRoomLocker")) {
                PrintSetConfig.InsertProperties("HardWareConfig.IsRoomLocker");
            }

            if (!PrintSetConfig.IsExistKey("HardWareConfig.BreakfastIsActived")) {
                PrintSetConfig.InsertProperties("HardWareConfig.BreakfastIsActived");
            }

            if (!PrintSetConfig.IsExistKey("HardWareConfig.BreakfastLockerType")) {
                PrintSetConfig.InsertProperties("HardWareConfig.BreakfastLockerType");
            }

            // The locker type is loaded trimmed, so surrounding spaces in the stored value are
            // neither shown nor saved back.
            RoomDoorlock = PrintSetConfig.GetLocalSettingBreakfastLockerType().Trim();

            if (PrintSetConfig.GetLocalSettingBreakfastIsActived() == "1") {
                IsBreakfastVoucherChecked = true;
            }
            else {
                IsBreakfastVoucherChecked = false;
            }
        }

        public ObservableCollection<TypeModel> typeList {
            get { return _typeList; }
            set {
                _typeList = value;
                RaisePropertyChanged("typeList");
            }
        }

        public TypeModel selectItem {
            get { return _selectItem; }
            set {
                _selectItem = value;
                RaisePropertyChanged("selectItem");
            }
        }

        public ObservableCollection<Port> PortList {
            get { return _portList; }
            set {
                _portList = value;
                RaisePropertyChanged("PortList");
            }
        }

        public Port SelectPort {
            get { return _selectPort; }
            set {
                _selectPort = value;
                RaisePropertyChanged("SelectPort");
            }
        }

        public bool IsMemberChecked {
            get { return _IsMemberChecked; }
            set {
                _IsMemberChecked = value;
                RaisePropertyChanged("IsMemberChecked");
            }
        }

        public bool IsRoomChecked {
            get { return _IsRoomChecked; }
            set {
                _IsRoomChecked = value;
                RaisePropertyChanged("IsRoomChecked");
            }
        }

        public bool IsBreakfastVoucherChecked {
            get { return _IsBreakfastVoucherChecked; }
            set {
                _IsBreakfastVoucherChecked = value;
                RaisePropertyChanged("IsBreakfastVoucherChecked");
            }
        }

        public string RoomDoorlock {
            get { return _RoomDoorlock; }
            set {
                _RoomDoorlock = value;
                RaisePropertyChanged("RoomDoorlock");
            }
        }

        #region 保存Command

        /// <summary>
        /// Each read of SaveCom builds a new RelayCommand, and CanSave returns true, so the command
        /// is always enabled.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand SaveCom {
            get { return new GalaSoft.MvvmLight.Command.RelayCommand(ExecSave, CanSave); }
        }

        /// <summary>
        /// 确认方法
        /// </summary>
        private void ExecSave() {
            // The reader and room settings are written first and unconditionally, so they are
            // already saved even when the breakfast check below returns early.
            PrintSetConfig.SetValue("HardWareConfig.IsReaderMember", IsMemberChecked ? "1" : "0");
            PrintSetConfig.SetValue("HardWareConfig.MemberReaderCom", SelectPort.PortId);
            PrintSetConfig.SetValue("HardWareConfig.MemberReaderType", selectItem.BrandId);

            PrintSetConfig.SetValue("HardWareConfig.IsRoomLocker", IsRoomChecked ? "1" : "0");

            if (IsBreakfastVoucherChecked) {
                // Blank covers null, empty or whitespace-only text. The method then shows a
                // warning and returns without saving the breakfast keys or sending the close
                // message, so the dialog stays open.
                if (string.IsNullOrWhiteSpace(RoomDoorlock)) {
                    NotificationShow.ShowWarningBox("门锁设置不能为空！");
                    return;
                }

                // In this branch the flag is always "1", and the door-lock text is saved as
                // entered.
                PrintSetConfig.SetValue("HardWareConfig.BreakfastIsActived", IsBreakfastVoucherChecked ? "1" : "0");
                PrintSetConfig.SetValue("HardWareConfig.BreakfastLockerType", RoomDoorlock);
            }
            else {
                // Here the flag is always "0", and the locker type is cleared to an empty string,
                // so an unchecked option never keeps an old locker value.
                PrintSetConfig.SetValue("HardWareConfig.BreakfastIsActived", IsBreakfastVoucherChecked ? "1" : "0");
                PrintSetConfig.SetValue("HardWareConfig.BreakfastLockerType", "");
            }
            // Sent only after every key is written. Any recipient registered for string messages
            // on the default messenger receives this text.
            Messenger.Default.Send("CloseHardwareSetView");
        }

        /// <summary>
        /// 判断是否可以确认
        /// </summary>
        private bool CanSave() {
            return true;
        }

        #endregion
    }

    /// <summary>
    /// Pairs a display name with BrandId, the value stored under HardWareConfig.MemberReaderType
    /// and matched against when loading.
    /// </summary>
    public class TypeModel : BaseViewModel {
        private string _brandName;
        private string _brandId;

        public string BrandName {
            get { return _brandName; }
            set {
                _brandName = value;
                RaisePropertyChanged("BrandName");
            }
        }


        public string BrandId {
            get { return _brandId; }
            set {
                _brandId = value;
                RaisePropertyChanged("BrandId");
            }
        }
    }

    /// <summary>
    /// Pairs a display name with PortId, the value stored under HardWareConfig.MemberReaderCom and
    /// matched against when loading.
    /// </summary>
    public class Port : BaseViewModel {
        private string _portName;
        private string _portId;

        public string PortName {
            get { return _portName; }
            set {
                _portName = value;
                RaisePropertyChanged("PortName");
            }
        }


        public string PortId {
            get { return _portId; }
            set {
                _portId = value;
                RaisePropertyChanged("PortId");
            }
        }
    }
}
