// 补写：首次提交缺少此类（ALMERO.SvcModel.User.YUMsg），成员按调用方（009、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 前台消息（预订、微信点餐等提醒）
    /// </summary>
    [Serializable]
    public class YUMsg : BaseViewModel
    {
        /// <summary>
        /// BeginTime and EndTime are independent nullable dates; an instance can carry one, both or
        /// neither, and no setter checks their order.
        /// </summary>
        private DateTime? _beginTime;
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; RaisePropertyChanged("BeginTime"); }
        }

        /// <summary>
        /// CondStateInequal is a separate int? from MsgState, and setting one doesn't touch the
        /// other, so a caller filling both keeps them apart.
        /// </summary>
        private int? _condStateInequal;
        public int? CondStateInequal
        {
            get { return _condStateInequal; }
            set { _condStateInequal = value; RaisePropertyChanged("CondStateInequal"); }
        }

        private DateTime? _createTime;
        public DateTime? CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; RaisePropertyChanged("CreateTime"); }
        }

        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; RaisePropertyChanged("Creater"); }
        }

        private DateTime? _endTime;
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged("EndTime"); }
        }

        /// <summary>
        /// HandleTime and Handler are set independently, like CreateTime and Creater, so one may be
        /// set while the other stays null.
        /// </summary>
        private DateTime? _handleTime;
        public DateTime? HandleTime
        {
            get { return _handleTime; }
            set { _handleTime = value; RaisePropertyChanged("HandleTime"); }
        }

        private string _handler;
        public string Handler
        {
            get { return _handler; }
            set { _handler = value; RaisePropertyChanged("Handler"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        /// <summary>
        /// IsEditState and IsQueryState are bool?, each with three states: true, false and null. A
        /// check written as IsEditState == true treats null like false, while IsEditState != false
        /// treats null like true.
        /// </summary>
        private bool? _isEditState;
        public bool? IsEditState
        {
            get { return _isEditState; }
            set { _isEditState = value; RaisePropertyChanged("IsEditState"); }
        }

        private bool? _isQueryState;
        public bool? IsQueryState
        {
            get { return _isQueryState; }
            set { _isQueryState = value; RaisePropertyChanged("IsQueryState"); }
        }

        /// <summary>
        /// MainMsgType and SecondMsgType are separate int? values with no check that a pair fits
        /// together.
        /// </summary>
        private int? _mainMsgType;
        public int? MainMsgType
        {
            get { return _mainMsgType; }
            set { _mainMsgType = value; RaisePropertyChanged("MainMsgType"); }
        }

        private string _msgContent;
        public string MsgContent
        {
            get { return _msgContent; }
            set { _msgContent = value; RaisePropertyChanged("MsgContent"); }
        }

        /// <summary>
        /// MsgId is a string rather than a number, so ordering or comparing ids follows string
        /// rules.
        /// </summary>
        private string _msgId;
        public string MsgId
        {
            get { return _msgId; }
            set { _msgId = value; RaisePropertyChanged("MsgId"); }
        }

        /// <summary>
        /// MsgState is int?, so a new instance starts at null, which stays distinct from 0.
        /// </summary>
        private int? _msgState;
        public int? MsgState
        {
            get { return _msgState; }
            set { _msgState = value; RaisePropertyChanged("MsgState"); }
        }

        private string _orderNo;
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; RaisePropertyChanged("OrderNo"); }
        }

        private int? _secondMsgType;
        public int? SecondMsgType
        {
            get { return _secondMsgType; }
            set { _secondMsgType = value; RaisePropertyChanged("SecondMsgType"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        /// <summary>
        /// TableCode and TableNo are separate strings; neither is filled from the other or from
        /// OrderNo.
        /// </summary>
        private string _tableCode;
        public string TableCode
        {
            get { return _tableCode; }
            set { _tableCode = value; RaisePropertyChanged("TableCode"); }
        }

        private string _tableNo;
        public string TableNo
        {
            get { return _tableNo; }
            set { _tableNo = value; RaisePropertyChanged("TableNo"); }
        }

        /// <summary>
        /// TargetModule is int?, stored as given with no range check, and null is accepted.
        /// </summary>
        private int? _targetModule;
        public int? TargetModule
        {
            get { return _targetModule; }
            set { _targetModule = value; RaisePropertyChanged("TargetModule"); }
        }
    }
}
