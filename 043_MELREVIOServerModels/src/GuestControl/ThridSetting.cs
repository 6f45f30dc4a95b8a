/*
 * Holds one device record for a hotel (name, network address, model, category, maker and state) as
 * a plain mutable object. Each property reads and writes its backing field directly, with no
 * validation and no change tracking.
 */
using System;

namespace MELREVIO.Server.Models.GuestControl
{
    public class ThridSetting
    {
        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        public ThridSetting()
        {
            // Every field starts null, so Id, Port and State read as missing rather than 0, and
            // callers must check HasValue before using them.
            id = null;
            _hotel_code = null;
            _name = null;
            _ip = null;
            _port = null;
            _model = null;
            _type = null;
            _FactoryName = null;
            _state = null;
        }
        #endregion

        #region 成员变量

        private int? id;
        private string _hotel_code;
        private string _name;
        private string _ip;
        /// <summary>
        /// Port is stored exactly as given, so negative numbers or values above 65535 are accepted
        /// here.
        /// </summary>
        private int? _port;
        private string _model;
        private string _type;
        private string _FactoryName;
        private int? _state;

        #endregion
        #region 属性
        /// <summary>
        /// 自动编号
        /// </summary>
        public int? Id
        {
            get { return id; } 
            set { id = value; }
        }
        /// <summary>
        /// 酒店代码
        /// </summary>        
        public string HotelCode
        {
            get { return _hotel_code; }
            set { _hotel_code = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>        
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// 设备IP
        /// </summary>        
        public string IP
        {
            // The address is kept as a raw string with no format check, so any text, including an
            // empty string, is stored.
            get { return _ip; }
            set { _ip = value; }
        }
        /// <summary>
        /// 设备端口
        /// </summary>        
        public int? Port
        {
            get { return _port; }
            set { _port = value; }
        }
        /// <summary>
        /// 设备型号
        /// </summary>        
        public string Model
        {
            get { return _model; }
            set { _model = value; }
        }
        /// <summary>
        /// 类别（客房门，梯口，公共）
        /// </summary>        
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// 厂家名称
        /// </summary>        
        public string FactoryName
        {
            get { return _FactoryName; }
            set { _FactoryName = value; }
        }
        /// <summary>
        /// 状态
        /// </summary>        
        public int? State
        {
            // The meanings of the State numbers are not defined in this class, so any int value or
            // null is accepted.
            get { return _state; }
            set { _state = value; }
        }
        #endregion
    }
}
