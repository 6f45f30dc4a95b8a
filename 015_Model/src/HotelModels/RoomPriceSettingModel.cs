/*
 * Bindable rows for room-price settings. GuestCSModel carries a name with two decimal storage
 * figures. PriceSettingModel pairs a TRRoomType with a check flag, a numeric value and a setting
 * type chosen from a fixed list of labels. Every setter raises change notification.
 */
using System.Collections.Generic;
using MELREVIO.Server.Models.Room;

namespace Model.HotelModels
{
    public class GuestCSModel : ModelsBase
    {
        private string _Name;
        public string Name { get { return _Name; } set { _Name = value;RaisePropertyChanged("Name"); } }

        private decimal _TotalStorageTime;
        public decimal TotalStorageTime { get { return _TotalStorageTime; } set { _TotalStorageTime = value; RaisePropertyChanged("TotalStorageTime"); } }

        /// <summary>
        /// Stored independently of TotalStorageTime; nothing here checks that the total stays
        /// within this maximum.
        /// </summary>
        private decimal _MaxTotalStorageTime;
        public decimal MaxTotalStorageTime { get { return _MaxTotalStorageTime; } set { _MaxTotalStorageTime = value; RaisePropertyChanged("MaxTotalStorageTime"); } }

    }
    public class PriceSettingModel : ModelsBase  
    {
        /// <summary>
        /// Room type is null until assigned; no instance is created by default.
        /// </summary>
        private TRRoomType _Trrommtype;
        public TRRoomType Trrommtype { get { return _Trrommtype; } set { _Trrommtype = value; RaisePropertyChanged("Trrommtype"); } }
       
        private bool _IsChecked;
        public bool IsChecked { get { return _IsChecked; } set { _IsChecked = value; RaisePropertyChanged("IsChecked"); } }
       
        private decimal _SettingValue;
        public decimal SettingValue { get { return _SettingValue; } set { _SettingValue = value; RaisePropertyChanged("SettingValue"); } }
       
        /// <summary>
        /// Defaults to true, so the value input is enabled on a new row until a caller turns it
        /// off.
        /// </summary>
        private bool _SettingValueIsEnable = true;
        public bool SettingValueIsEnable { get { return _SettingValueIsEnable; } set { _SettingValueIsEnable = value; RaisePropertyChanged("SettingValueIsEnable"); } }

        /// <summary>
        /// Each instance gets its own list. SelectedSettingType below starts as the first entry's
        /// text, so selections are compared by string, not by index.
        /// </summary>
        private List<string> _SettingTypeList = new List<string>() {"一口价","折扣率","上浮固定值","下浮固定值","恢复基础价"};
        public List<string> SettingTypeList { get { return _SettingTypeList; } set { _SettingTypeList = value; RaisePropertyChanged("SettingTypeList"); } }

        private string _SelectedSettingType = "一口价";
        public string SelectedSettingType { get { return _SelectedSettingType; } set { _SelectedSettingType = value; RaisePropertyChanged("SelectedSettingType"); } }
    }
}
