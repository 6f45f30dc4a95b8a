/*
 * Describes one entry for synchronising a table's data: a site code, a table name, a hotel code
 * with its code type and column name, and a nullable integer type. These setters store the value
 * and raise a change notification under the property's name. Two read-only flags, IsChanged and
 * IsDeleted, start false. The only way to alter them is MarkAsDeleted, which sets both to true.
 * None of the ordinary setters touch these flags.
 */
using System;
using System.ComponentModel.DataAnnotations;
using MELREVIO.Server.NewModel;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// 线下数据同步主表信息
    /// </summary>
    [Serializable]
    public class HzDataInitModel : BaseViewModel
    {
        

        /// <summary>
        /// Both flags default to false. No code in this class ever resets them once they are set.
        /// </summary>
        bool _isChanged;
        bool _isDeleted;


        string _tablename;
        string _hotelcode;
        string _hotelcodetype;
        string _hotelcodeClomn;
        string _sitecode;
        int? _type;


        /// <summary>
        /// These assignments repeat the default null of reference and nullable fields.
        /// _hotelcodeClomn is not listed, but it starts as null all the same.
        /// </summary>
        public HzDataInitModel()
        {
            this._sitecode = null;
            this._hotelcode = null;
            this._hotelcodetype = null;
            this._tablename = null;
            // A null Type means no type has been set, which is distinct from 0.
            this._type = null;
        }
        /// <summary>
        /// 类型
        /// </summary>
        public int? Type
        {
            get { return this._type; }
            set
            {
                // Setting Type or any other property here does not set _isChanged, so IsChanged
                // stays false after ordinary edits.
                this._type = value;
                this.RaisePropertyChanged("Type");
            }
        }

        /// <summary>
        /// 站点Code
        /// </summary>
        public string SiteCode
        {
            get { return this._sitecode; }
            set
            {
                this._sitecode = value;
                this.RaisePropertyChanged("SiteCode");
            }
        }
      

        /// <summary>
        /// 酒店CodeClomn
        /// </summary>
        public string HotelcodeClomn
        {
            get { return this._hotelcodeClomn; }
            set
            {
                this._hotelcodeClomn = value;
                this.RaisePropertyChanged("HotelcodeClomn");
            }
        }
        /// <summary>
        /// 酒店Code
        /// </summary>
        public string Hotelcode
        {
            get { return this._hotelcode; }
            set
            {
                this._hotelcode = value;
                this.RaisePropertyChanged("Hotelcode");
            }
        }
        /// <summary>
        /// 酒店Code类型
        /// </summary>
        public string Hotelcodetype
        {
            get { return this._hotelcodetype; }
            set
            {
                this._hotelcodetype = value;
                this.RaisePropertyChanged("Hotelcodetype");
            }
        }
        /// <summary>
        /// 表名
        /// </summary>
        public string Tablename
        {
            get { return this._tablename; }
            set
            {
                this._tablename = value;
                this.RaisePropertyChanged("Tablename");
            }
        }

        /// <summary>
        /// 是否更改状态
        /// </summary>
        public bool IsChanged
        {
            // There is no setter, so outside code can only read this flag; MarkAsDeleted is the
            // only writer.
            get
            {
                return this._isChanged;
            }
        }

        /// <summary>
        /// 是否为删除状态
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return this._isDeleted;
            }
        }

        /// <summary>
        /// 标记对象为删除状态
        /// </summary>
        /// <remarks>
        /// <para>
        /// 将实体类标记为删除状态，客户端向服务端提交时，该对象会被删除而不是更新。
        /// </para>
        /// <para>
        /// 注意：不要直接修改该属性的值，要调用该方法。
        /// </para>
        /// </remarks>
        public void MarkAsDeleted()
        {
            // Both flags are raised together, and neither assignment calls RaisePropertyChanged.
            // Listeners bound to IsDeleted or IsChanged are not told of the change. Calling this
            // method again has no further effect.
            this._isDeleted = true;
            this._isChanged = true;
        }

    }
}
