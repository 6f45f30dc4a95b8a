/*
 * Builds the back-office home page's menu switches from the product edition of the logged-in
 * user's hotel. Every switch field starts true. The constructor sets the page title and then runs
 * HtInint, which asks StockUsers.VerifyByVersiontype for that edition's capability set and clears
 * each switch whose capability is missing. The public properties expose the switches to bindings
 * and call RaisePropertyChanged when set later. HtInint writes the backing fields directly, so its
 * changes are already in place when a view first reads the properties and are not sent as
 * notifications.
 */
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using System.Windows;
using MELREVIO.Server.Models.Hotel;
using Telerik.Windows.Controls;
using MELREVIO.Shared.UserCommon;

namespace Backstage.ViewModel
{
    public class BackGroundHomePageVM:BaseViewModel
    {
        /// <summary>
        /// Each menu switch defaults to true, so a menu stays shown unless HtInint finds its
        /// capability absent. Xt and HYYQJG are not touched by HtInint and stay true until a setter
        /// changes them.
        /// </summary>
        private bool _Jd=true;
        private bool _Fj=true;
        private bool _Bz = true;
        private bool _Hy = true;
        private bool _Dw = true;
        private bool _Zj = true;
        private bool _Xt = true;
        private bool _Zffs = true;
        private bool _BaseMarketing = true;
        private bool _SJGZ = true;
        private bool _HyJFHD = true;
        private bool _HYYQJG = true;
        private bool _DH = true;
        //会议室管理
        private bool _Hys = true;

        public BackGroundHomePageVM()
        {
            // HtInint runs inside the constructor so the switches are settled before the page
            // binds to them. It needs a logged-in user to already be available from Common.User.
            DisPlayName = "后台首页";
            HtInint();
        }

        #region 属性
        /// <summary>
        /// 基础菜单
        /// </summary>
        public  bool Jd
        {
            get { return _Jd; }
            set
            {
                _Jd = value;
                RaisePropertyChanged("Jd");
            }
        }
        /// <summary>
        /// 房况菜单
        /// </summary>
        public bool Fj
        {
            get { return _Fj; }
            set
            {
                _Fj = value;
                RaisePropertyChanged("Fj");
            }
        }
        /// <summary>
        /// 报账菜单
        /// </summary>
        public bool Bz
        {
            get { return _Bz; }
            set
            {
                _Bz = value;
                RaisePropertyChanged("Bz");
            }
        }
        /// <summary>
        /// 会员菜单
        /// </summary>
        public bool Hy
        {
            get { return _Hy; }
            set
            {
                _Hy = value;
                RaisePropertyChanged("Hy");
            }
        }
        /// <summary>
        /// 单位菜单
        /// </summary>
        public bool Dw
        {
            get { return _Dw; }
            set
            {
                _Dw = value;
                RaisePropertyChanged("Dw");
            }
        }
        /// <summary>
        /// 宗教菜单
        /// </summary>
        public bool Zj
        {
            get { return _Zj; }
            set
            {
                _Zj = value;
                RaisePropertyChanged("Zj");
            }
        }
        /// <summary>
        /// 系统菜单
        /// </summary>
        public bool Xt
        {
            get { return _Xt; }
            set
            {
                _Xt = value;
                RaisePropertyChanged("Xt");
            }
        }
        /// <summary>
        /// 转账方式菜单
        /// </summary>
        public bool Zffs
        {
            get { return _Zffs; }
            set
            {
                _Zffs = value;
                RaisePropertyChanged("Zffs");
            }
        }
        /// <summary>
        /// 基础营销
        /// </summary>
        public bool BaseMarketing
        {
            get { return _BaseMarketing; }
            set
            {
                _BaseMarketing = value;
                RaisePropertyChanged("BaseMarketing");
            }
        }
        /// <summary>
        /// 升级规则设置
        /// </summary>
        public bool SJGZ
        {
            get { return _SJGZ; }
            set
            {
                _SJGZ = value;
                RaisePropertyChanged("SJGZ");
            }
        }
        /// <summary>
        /// 会员积分活动设置
        /// </summary>
        public bool HyJFHD
        {
            get { return _HyJFHD; }
            set
            {
                _HyJFHD = value;
                RaisePropertyChanged("HyJFHD");
            }
        }
        /// <summary>
        /// 会员优惠、价格设置、
        /// </summary>
        public bool HYYQJG
        {
            get { return _HYYQJG; }
            set
            {
                _HYYQJG = value;
                RaisePropertyChanged("HYYQJG");
            }
        }
        /// <summary>
        /// 点菜
        /// </summary>
        public bool DH
        {
            get { return _DH; }
            set
            {
                _DH = value;
                RaisePropertyChanged("DH");
            }
        }
        /// <summary>
        /// 会议室
        /// </summary>
        public bool Hys
        {
            get { return _Hys; }
            set
            {
                _Hys = value;
                RaisePropertyChanged("Hys");
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 初始化权限菜单
        /// </summary>
         void HtInint()
         {
             // Casts the current user to THUser and takes the VersionType of the first entry in
             // HHotels, so a user with no hotels makes the indexer throw here. The returned object
             // carries one boolean per capability that the checks below read.
             MELREVIO.Shared.UserCommon.MaleControlByVesersiontype c = MELREVIO.Shared.UserCommon.StockUsers.VerifyByVersiontype(((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).HHotels[0].VersionType);
             if(!c.JdMenuItems)  _Jd = false;
             if(!c.FjMenuItems)  _Fj = false;
             if (!c.QyMenuItems) _Bz = false;
             // Two switches depend on the member capability: when HyMenuItems is false, both the
             // member menu and basic marketing are hidden.
             if (!c.HyMenuItems) { _Hy = false; _BaseMarketing = false; }
             if (!c.DwMenuItems) _Dw = false;
             if (!c.ZjMenuItems) _Zj = false;
             if (!c.ZffsChildItems) _Zffs = false;
             // BaseMarketing can be cleared by either check, so it stays true only when
             // HyMenuItems and BaseMarketingInterFace are both true.
             if (!c.BaseMarketingInterFace) _BaseMarketing = false;
             // A single capability controls both the upgrade-rule and the member points-activity
             // settings, so this method always shows or hides them together.
             if (!c.AdvancedMarketingInterFace) { _SJGZ = false; _HyJFHD = false; }
             if (!c.DHMenuItems) _DH = false;
             // Conference-room management has its own capability and affects no other switch.
             if (!c.ConferenceRoomManagement) _Hys = false;
         }
        #endregion
    }
}
