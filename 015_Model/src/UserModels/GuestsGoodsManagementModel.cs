/*
 * Extends TUGuestsGoodsManagement with three bindable members: an operator name, a nullable time
 * and a flag. Each setter calls the inherited RaisePropertyChanged with the property's exact name.
 */
using System;
using MELREVIO.Server.Models.User;

namespace Model.UserModels
{
    public class GuestsGoodsManagementModel : TUGuestsGoodsManagement
    {
        string _areceiveOperarot;
        /// <summary>
        /// The time is nullable, so it stays null until assigned, while _aisReceive starts false.
        /// </summary>
        DateTime? _areceiveTime;
        bool _aisReceive;

        /// <summary>
        /// 协助取件人
        /// </summary>
        public string AReceiveOperator
        {
            get { return _areceiveOperarot; }
            set { _areceiveOperarot = value; this.RaisePropertyChanged("AReceiveOperator"); }
        }

        /// <summary>
        /// 协助取件时间
        /// </summary>
        public DateTime? AReceiveTime
        {
            get { return _areceiveTime; }
            set { _areceiveTime = value; this.RaisePropertyChanged("AReceiveTime"); }
        }

        /// <summary>
        /// 协助人是否领取
        /// </summary>
        public bool AIsReceive
        {
            get { return _aisReceive; }
            set { _aisReceive = value; this.RaisePropertyChanged("AIsReceive"); }
        }

    }
}
