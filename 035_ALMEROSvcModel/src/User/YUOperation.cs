// 补写：首次提交缺少此类（ALMERO.SvcModel.User.YUOperation），成员按调用方（009、022、027、031、042、044）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 订单操作记录
    /// </summary>
    [Serializable]
    public class YUOperation : BaseViewModel
    {
        /// <summary>
        /// BatchNumber is a plain string here, as on YUAccounts and YUOrder, and the class doesn't
        /// link those records.
        /// </summary>
        private string _batchNumber;
        public string BatchNumber
        {
            get { return _batchNumber; }
            set { _batchNumber = value; RaisePropertyChanged("BatchNumber"); }
        }

        /// <summary>
        /// BeginTime and EndTime are independent DateTime? values; an instance may hold either
        /// alone, and no setter checks their order.
        /// </summary>
        private DateTime? _beginTime;
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; RaisePropertyChanged("BeginTime"); }
        }

        /// <summary>
        /// Computer and Ip are free strings; the setter doesn't validate the Ip format, so any text
        /// or null is kept.
        /// </summary>
        private string _computer;
        public string Computer
        {
            get { return _computer; }
            set { _computer = value; RaisePropertyChanged("Computer"); }
        }

        /// <summary>
        /// Creater and CreaterName are set separately; setting Creater doesn't fill CreaterName.
        /// </summary>
        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; RaisePropertyChanged("Creater"); }
        }

        private string _createrName;
        public string CreaterName
        {
            get { return _createrName; }
            set { _createrName = value; RaisePropertyChanged("CreaterName"); }
        }

        private DateTime? _endTime;
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged("EndTime"); }
        }

        private string _ip;
        public string Ip
        {
            get { return _ip; }
            set { _ip = value; RaisePropertyChanged("Ip"); }
        }

        /// <summary>
        /// LogType is a non-nullable short, so a new instance holds 0, and an unset value can't be
        /// told from an explicit 0.
        /// </summary>
        private short _logType;
        public short LogType
        {
            get { return _logType; }
            set { _logType = value; RaisePropertyChanged("LogType"); }
        }

        /// <summary>
        /// OperationType and OperationDescription are separate strings; the description isn't built
        /// from the type.
        /// </summary>
        private string _operationDescription;
        public string OperationDescription
        {
            get { return _operationDescription; }
            set { _operationDescription = value; RaisePropertyChanged("OperationDescription"); }
        }

        private string _operationType;
        public string OperationType
        {
            get { return _operationType; }
            set { _operationType = value; RaisePropertyChanged("OperationType"); }
        }

        private string _orderNo;
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; RaisePropertyChanged("OrderNo"); }
        }

        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }

        /// <summary>
        /// This class has SideCode and WhereSiteCode but no SiteCode member, so code copying
        /// SiteCode from YUOrder or YUAccounts must target one of these by name.
        /// </summary>
        private string _sideCode;
        public string SideCode
        {
            get { return _sideCode; }
            set { _sideCode = value; RaisePropertyChanged("SideCode"); }
        }

        /// <summary>
        /// TableNumber and OrderNo are stored without checks and independently of each other.
        /// </summary>
        private string _tableNumber;
        public string TableNumber
        {
            get { return _tableNumber; }
            set { _tableNumber = value; RaisePropertyChanged("TableNumber"); }
        }

        private string _whereSiteCode;
        public string WhereSiteCode
        {
            get { return _whereSiteCode; }
            set { _whereSiteCode = value; RaisePropertyChanged("WhereSiteCode"); }
        }
    }
}
