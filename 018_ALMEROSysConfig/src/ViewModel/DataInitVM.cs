/*
 * View model for the data initialisation screen. The constructor enables the controls only when
 * JudgeInit returns false. Init reads the check-box flags in a fixed priority: whole init, then
 * busy-season init, then trading units, then members. Only the first true group runs, and inside a
 * group the calls depend on which sub-flags are set. Whole init sends Type 0 and busy-season init
 * sends Type 1. The returned row counts are added up and shown in MsgText.
 */
using ALMERO.Common;
using ALMERO.Services;
using ALMERO.SvcModel.Hotel;
using MELREVIO.Controls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using System;
using System.Windows;
using System.Windows.Input;

namespace ALMERO.SysConfig.ViewModel
{
    /// <summary>
    /// 数据初始化的VM
    /// </summary>
    public class DataInitVM : BaseViewModel
    {
        #region 变量  

        /// <summary>
        /// 前后台整体初始化
        /// </summary>
        private bool _isAllInit;

        /// <summary>
        /// 仓库初始化
        /// </summary>
        private bool _isAllCkinit;

        /// <summary>
        /// 餐饮初始化
        /// </summary>
        private bool _isAllFBInit;

        /// <summary>
        /// 仓库忙季初始化
        /// </summary>
        private bool _isBusyCk;

        /// <summary>
        /// 会员初始化
        /// </summary>
        private bool _isMember;

        /// <summary>
        /// 往来单位初始化
        /// </summary>
        private bool _isUnit;

        /// <summary>
        /// 入账
        /// </summary>
        private bool _isMarketing;

        /// <summary>
        /// 是否可用
        /// </summary>
        private bool _IsCanUse;

        /// <summary>
        /// 初始化提示
        /// </summary>
        private string _MsgText;

        /// <summary>
        /// 确定命令
        /// </summary>
        private RelayCommand _ConfirmCom;

        /// <summary>
        /// 忙季初始化
        /// </summary>
        private bool _isBusyInit = true;

        /// <summary>
        /// 控制是否前台忙季初始化
        /// </summary>
        private bool _IsBusyFront = true;

        /// <summary>
        /// 是否显示
        /// </summary>
        private Visibility _is_enabled = Visibility.Collapsed;
        #endregion

        #region 构造方法
        public DataInitVM()
        {
            // When JudgeInit returns true, IsCanUse keeps its default false and the controls stay
            // disabled.
            if (!ServiceConnect.HotelConnect.JudgeInit())
            {
                this.IsCanUse = true;
            }
        }
        #endregion

        #region 属性
        /// <summary>
        /// 前后台整体初始化
        /// </summary>
        public bool IsAllInit
        {
            get { return _isAllInit; }
            set
            {
                _isAllInit = value; RaisePropertyChanged("IsAllInit");
            }
        }

        /// <summary>
        /// 忙季初始化
        /// </summary>
        public bool IsBusyInit
        {
            get { return _isBusyInit; }
            set { _isBusyInit = value; RaisePropertyChanged("IsBusyInit"); }
        }

        /// <summary>
        /// 仓库初始化
        /// </summary>
        public bool IsAllCkinit
        {
            get { return _isAllCkinit; }
            set
            {
                _isAllCkinit = value;
                RaisePropertyChanged("IsAllCkinit");
            }
        }
        /// <summary>
        /// 控制餐饮前后台整体初始化
        /// </summary>
        public bool IsAllFBInit
        {
            get { return _isAllFBInit; }
            set
            {
                _isAllFBInit = value;
                RaisePropertyChanged("IsAllFBInit");
            }
        }

        /// <summary>
        /// 控制前台忙季初始化
        /// </summary>
        public bool IsBusyFront
        {
            get { return _IsBusyFront; }
            set
            {
                _IsBusyFront = value;
                RaisePropertyChanged("IsBusyFront");
            }
        }


        /// <summary>
        /// 仓库忙季初始化
        /// </summary>
        public bool IsBusyCk
        {
            get { return _isBusyCk; }
            set
            {
                _isBusyCk = value;
                RaisePropertyChanged("IsBusyCk");
            }
        }

        /// <summary>
        /// 会员
        /// </summary>
        public bool IsMember
        {
            get { return _isMember; }
            set { _isMember = value; RaisePropertyChanged("IsMember"); }
        }
        /// <summary>
        /// 往来单位
        /// </summary>
        public bool IsUnit
        {
            get { return _isUnit; }
            set
            {
                _isUnit = value;
                RaisePropertyChanged("IsUnit");
            }
        }

        /// <summary>
        /// 入账
        /// </summary>
        public bool IsMarketing
        {
            get { return _isMarketing; }
            set
            {
                _isMarketing = value;
                RaisePropertyChanged("IsMarketing");
            }
        }

        /// <summary>
        /// 是否显示
        /// </summary>
        public Visibility IsEnabled
        {
            get
            {

                return _is_enabled;
            }
            set
            {
                _is_enabled = value;
                RaisePropertyChanged("IsEnabled");
            }
        }
        /// <summary>
        /// 是否可用
        /// </summary>
        public bool IsCanUse
        {
            get { return _IsCanUse; }
            set { _IsCanUse = value; RaisePropertyChanged("IsCanUse"); }
        }
        /// <summary>
        /// 初始化提示
        /// </summary>
        public string MsgText
        {
            get { return _MsgText; }
            set { _MsgText = value; RaisePropertyChanged("MsgText"); }
        }
        #endregion

        #region 命令

        /// <summary>
        /// 确定命令
        /// </summary>
        public ICommand ConfirmCom
        {
            get
            {
                return _ConfirmCom ?? (_ConfirmCom = new RelayCommand((param) => this.AddCom()));
            }
        }

        public void AddCom()
        {

        }

        /// <summary>
        /// 初始化方法
        /// </summary>
        public void Init()
        {

            // The progress text is replaced by the result text at the end of the same call.
            MsgText = "正在初始化。。。。。。";
            int res = 0;
            // The branches are exclusive, e.g. with IsAllInit and IsUnit both checked, only the
            // whole-init branch runs and IsUnit is ignored.
            if (IsAllInit)
            {
                // Warehouse plus food and beverage uses CyAllInit, and either one alone uses its
                // own procedure. With neither checked, res stays 0 unless marketing adds to it.
                if (IsAllCkinit && IsAllFBInit)
                {
                    res = ServiceConnect.HotelConnect.CyAllInit(new DataInitModel { Type = 0, Hotelcode = User.GetSiteCode().HotelCode,SiteCode=User.GetSiteCode().SiteCode });
                }
                else if (IsAllCkinit)
                {
                    res = ServiceConnect.HotelConnect.WareHouseInit(new DataInitModel { Type = 0, Hotelcode = User.GetSiteCode().HotelCode,SiteCode=User.GetSiteCode().SiteCode});
                }
                else if (IsAllFBInit)
                {
                    res = ServiceConnect.HotelConnect.CyFrontInitProc(new DataInitModel { Type = 0, Hotelcode = User.GetSiteCode().HotelCode,SiteCode=User.GetSiteCode().SiteCode});
                }
                // Marketing is honoured only inside the whole-init branch. Its count is added to
                // the earlier result, and its hotel code comes from GetUser rather than
                // GetSiteCode.
                if (IsMarketing)
                {
                    res += ServiceConnect.HotelConnect.MarketingInitProc(new DataInitModel { Hotelcode = ALMERO.Common.User.GetUser().HotelCode,SiteCode=User.GetSiteCode().SiteCode});
                }
            }
            else if (IsBusyInit)
            {
                // Same layout as the whole-init branch but with Type 1. res is still 0 here, so +=
                // and = give the same value.
                if (IsBusyCk && IsBusyFront)
                {

                    res = ServiceConnect.HotelConnect.CyAllInit(new DataInitModel { Type = 1, Hotelcode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode });
                }
                else if (IsBusyCk)
                {
                    res += ServiceConnect.HotelConnect.WareHouseInit(new DataInitModel { Type = 1, Hotelcode = User.GetSiteCode().HotelCode,SiteCode=User.GetSiteCode().SiteCode});
                }
                else if (IsBusyFront)
                {
                    res += ServiceConnect.HotelConnect.CyFrontInitProc(new DataInitModel { Type = 1, Hotelcode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode});
                }
            }
            else if (IsUnit)
            {
                // Units send Type 1 and members send Type 0, with no hotel or site code set on the
                // model.
                res += ServiceConnect.HotelConnect.MemberAndUnitInitProc(new DataInitModel { Type = 1 });
            }
            else if (IsMember)
            {
                res += ServiceConnect.HotelConnect.MemberAndUnitInitProc(new DataInitModel { Type = 0 });
            }

            // Reports the summed count, e.g. 120 from the main call plus 5 from marketing gives
            // "共删除125条数据！".
            MsgText = "初始化完成,共删除" + res + "条数据！";

        }
        #endregion
    }


}
