/*
 * Holds one row of a forward price setting for a single room type: the room type, a checked flag,
 * a price value, whether that value may be edited, the list of setting modes and the chosen mode.
 * Every property setter stores its value and raises a change notification under its own name.
 * Nothing in the class links the properties to each other. Changing SelectedSettingType leaves
 * SettingValueIsEnable and SettingValue as they were. Any dependency between mode and editability
 * has to be applied by whoever sets these properties.
 */
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// The nested RoomType is a plain class with auto-properties and no notification, unlike this
    /// class.
    /// </summary>
    public class ForwardPriceSetting : BaseViewModel
    {
        #region 子类
        /// <summary>
        /// 房型类型
        /// </summary>
         public class RoomType
         {
            /// <summary>
            /// 房型类型Code
            /// </summary> 
            public string RoomTypeCode { get; set; }
            /// <summary>
            /// 房型类型Titel
            /// </summary> 
            public string RoomTypeTitle { get; set; }
            /// <summary>
            /// 酒店Code
            /// </summary> 
            public string HotelCode { get; set; }
         }
        #endregion

        #region 变量
        /// <summary>
        /// 房型类型
        /// </summary> 
        private RoomType _Trrommtype;
        /// <summary>
        /// 是否选中
        /// </summary> 
        private Boolean _IsChecked;
        /// <summary>
        /// 修改价格
        /// </summary>
        private decimal _SettingValue;
        /// <summary>
        /// 修改价格是否可以编辑
        /// </summary>
        private Boolean _SettingValueIsEnable;
        /// <summary>
        /// 设置模式列表
        /// </summary>
        private List<string> _SettingTypeList;
        /// <summary>
        /// 选中的设置模式
        /// </summary>
        private string _SelectedSettingType;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ForwardPriceSetting()
        {
        }
        #endregion
        #region 属性
        /// <summary>
        /// 房型类型
        /// </summary>
        public RoomType Trrommtype
        {
            // Only replacing the whole RoomType object raises "Trrommtype". Editing RoomTypeCode,
            // RoomTypeTitle or HotelCode on the existing instance raises nothing, because RoomType
            // has no notification of its own.
            get { return _Trrommtype; }
            set
            {
              _Trrommtype = value;
                RaisePropertyChanged("Trrommtype");
            }
        }

        /// <summary>
        /// 是否选中
        /// </summary> 
        public Boolean IsChecked
        {
            get { return _IsChecked; }
            set
            {
              _IsChecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }


        /// <summary>
        /// 修改价格
        /// </summary>
        public decimal SettingValue
        {
            get { return _SettingValue; }
            set
            {
              // Any decimal is accepted, including zero and negative values. This setter does not
              // consult SettingValueIsEnable, so code can still set the value when editing is
              // flagged off.
              _SettingValue = value;
                RaisePropertyChanged("SettingValue");
            }
        }

        /// <summary>
        /// 修改价格是否可以编辑
        /// </summary>
        public Boolean SettingValueIsEnable
        {
            get { return _SettingValueIsEnable; }
            set
            {
              _SettingValueIsEnable = value;
              RaisePropertyChanged("SettingValueIsEnable");
            }
        }

        /// <summary>
        /// 设置模式列表
        /// </summary>
        public List<string> SettingTypeList
        {
            // The backing type is List<string>, not an observable collection. Adding or removing
            // items in the existing list raises nothing; only assigning a new list raises
            // "SettingTypeList".
            get { return _SettingTypeList; }
            set
            {
                _SettingTypeList = value;
                RaisePropertyChanged("SettingTypeList");
            }
        }


        /// <summary>
        /// 选中的设置模式
        /// </summary>
        public string SelectedSettingType
        {
            get
            {
                return _SelectedSettingType;
            }
            set
            {
                // The value is not checked against SettingTypeList, so a string absent from the
                // list, or null, is stored as given.
                _SelectedSettingType = value;
                RaisePropertyChanged("SelectedSettingType");
            }

        }
        #endregion
    }
}
