/*
 * Serializable model with one free-text field, RoomInfo, whose setter stores the string as given
 * and raises the inherited change notice named "RoomInfo".
 */
using System;

namespace Model {
    /// <summary>
    /// 通用信息.。
    /// </summary>
    [Serializable]
    public class RoomInfoTemplateModel : ModelsBase {
        #region 变量
        private string _roominfo;
        #endregion
        #region 属性
        /// <summary>
        /// 通用信息
        /// </summary>
        public String RoomInfo {
            get {
                return _roominfo;
            }
            set {
                _roominfo = value;
                RaisePropertyChanged("RoomInfo");
            }
        }

        #endregion
    }
}
