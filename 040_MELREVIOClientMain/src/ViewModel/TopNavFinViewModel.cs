/*
 * Builds the finance top-navigation menus and opens finance tabs when a menu command or a message
 * asks for one. The constructor runs InitMenu, Init and permission in that order, and then
 * registers two Messenger handlers. InitMenu fills the bound menu collections and sets each item's
 * visibility from the current user's role permissions and the hotel's version type. Init clears
 * the bool flags for menu groups that the version type switches off. permission writes "Collapsed"
 * into the string properties the user may not use. Every tab request, whether it comes from
 * AddTabItemCommand or from a message, reaches ViewKey.AddTabItem with FinanceViews.
 */
using Common;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model;
using Model.UserModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ALMERO.SvcModel.SpecialModel;
using CustomedMenuItem = MELREVIO.Controls.CustomControls.CustomedMenuItem; // 菜单项取 010 CustomedMenu.MenuItems 的项类型（028 也用它）


namespace MELREVIO.Client.Main.ViewModel
{
    public class TopNavFinViewModel:Common.ViewModelBase.BaseViewModel
    {
        #region 字段
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;
        /// <summary>
        /// Each collection starts empty so a binding never reads null, and InitMenu later replaces
        /// it through the property setter.
        /// </summary>
        private ObservableCollection<CustomedMenuItem> _DdMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _ZwMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _HyMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _DwMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _ZjMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _JbMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _BbMenuItems = new ObservableCollection<CustomedMenuItem>();
        /// <summary>
        /// All flags start true, and Init clears only the ones whose version-type gate is off. Init
        /// has no branch for _jb, so it stays true.
        /// </summary>
        private bool _yd = true;
        private bool _rz = true;
        private bool _dd = true;
        private bool _zw = true;
        private bool _hy = true;
        private bool _dw = true;
        private bool _zj = true;
        private bool _jb = true;
        private bool _kr = true;
        private bool _fj = true;
        private bool _bb = true;
        #endregion

        #region 属性
        /// <summary>
        /// The setters swap in a whole collection and raise the change, so a bound menu picks up
        /// the list that InitMenu builds. Adding items to the current collection would raise only
        /// the collection's own events.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> DdMenuItems
        {
            get { return _DdMenuItems; }
            set
            {
                _DdMenuItems = value;
                RaisePropertyChanged("DdMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> ZwMenuItems
        {
            get { return _ZwMenuItems; }
            set
            {
                _ZwMenuItems = value;
                RaisePropertyChanged("ZwMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> HyMenuItems
        {
            get { return _HyMenuItems; }
            set
            {
                _HyMenuItems = value;
                RaisePropertyChanged("HyMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> DwMenuItems
        {
            get { return _DwMenuItems; }
            set
            {
                _DwMenuItems = value;
                RaisePropertyChanged("DwMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> ZjMenuItems
        {
            get { return _ZjMenuItems; }
            set
            {
                _ZjMenuItems = value;
                RaisePropertyChanged("ZjMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> JbMenuItems
        {
            get { return _JbMenuItems; }
            set
            {
                _JbMenuItems = value;
                RaisePropertyChanged("JbMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> BbMenuItems
        {
            get { return _BbMenuItems; }
            set
            {
                _BbMenuItems = value;
                RaisePropertyChanged("BbMenuItems");
            }

        }
        /// <summary>
        /// Each flag setter raises its own property name. Init writes the backing fields directly,
        /// so it raises no notification.
        /// </summary>
        public bool yd
        {
            get { return _yd; }
            set 
            { 
                _yd = value;
                RaisePropertyChanged("yd");
            }
        }
        public bool rz
        {
            get { return _rz; }
            set
            {
                _rz = value;
                RaisePropertyChanged("rz");
            }
        }
        public bool dd
        {
            get { return _dd; }
            set
            {
                _dd = value;
                RaisePropertyChanged("dd");
            }
        }
        public bool zw
        {
            get { return _zw; }
            set
            {
                _zw = value;
                RaisePropertyChanged("zw");
            }
        }
        public bool hy
        {
            get { return _hy; }
            set
            {
                _hy = value;
                RaisePropertyChanged("hy");
            }
        }
        public bool dw
        {
            get { return _dw; }
            set
            {
                _dw = value;
                RaisePropertyChanged("dw");
            }
        }
        public bool zj
        {
            get { return _zj; }
            set
            {
                _zj = value;
                RaisePropertyChanged("zj");
            }
        }
        public bool jb
        {
            get { return _jb; }
            set
            {
                _jb = value;
                RaisePropertyChanged("jb");
            }
        }
        public bool kr
        {
            get { return _kr; }
            set
            {
                _kr = value;
                RaisePropertyChanged("kr");
            }
        }
        public bool fj
        {
            get { return _fj; }
            set
            {
                _fj = value;
                RaisePropertyChanged("fj");
            }

        }
        public bool bb
        {
            get { return _bb; }
            set
            {
                _bb = value;
                RaisePropertyChanged("bb");
            }

        }
        #endregion

        /// <summary>
        /// These are plain auto-properties that raise no change notification. Only permission
        /// writes them: it sets "Collapsed" when a permission is missing, and otherwise the value
        /// stays null.
        /// </summary>
        public string Ddcx { get; set; }
        public string Tdgl { get; set; }
        public string Yyrz { get; set; }
        public string Kzcx { get; set; }
        public string Zjkrzw { get; set; }
        public string Lkzw { get; set; }
        public string Hyxxgl { get; set; }
        public string Hyxfcx { get; set; }
        public string Hykxfcx { get; set; }
        public string Zjxxwh { get; set; }
        public string Zjzwcl { get; set; }
        public string Zjzwcx { get; set; }
        public string Zjfygl { get; set; }
        public string Zjskcx { get; set; }
        public string Jbsjcx { get; set; }
        public string Jbzwcx { get; set; }
        /// <summary>
        /// InitMenu and Init both read the first hotel of the logged-in user, so a user must exist
        /// before this view model is resolved. The handlers are registered last, after all menu
        /// state is set.
        /// </summary>
        public TopNavFinViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            this._container = container;
            this._regionManager = regionManager;
            InitMenu();
            Init();
            permission();
            // The content of the message is the tab name, and it goes straight to AddTabItemHandle
            // with no module check.
            Messenger.Default.Register<NotificationMessage<string>>(this, nm =>
            {
                if (nm.Notification.Equals("AddTabItemHandleFinance"))
                {
                    AddTabItemHandle(nm.Content);
                }
            });
            Messenger.Default.Register<NotificationMessage<ItemParamsMsg>>(this, nm =>
            {
                // FirstOrDefault yields null when no module is checked, and the message is then
                // ignored; report requests are acted on only while the finance module is the
                // checked one.
                NavigtionHeaderModel module = _container.Resolve<ObservableCollection<NavigtionHeaderModel>>(Constants.CURRENT_MODULE).FirstOrDefault(x => x.IsCheck);
                if (module != null && Constants.CWGL.Equals(module.ModelName))
                {
                    // Each key and value in the message's Params becomes a ParameterOverride,
                    // which is a constructor-argument override by name. For example, Params {"a":
                    // 1} becomes ParameterOverride("a", 1), which the container uses when it
                    // builds the tab's view.
                    if (nm.Notification.Equals("AddCWSysTabReportItem"))
                    {
                        List<ResolverOverride> ro = new List<ResolverOverride>();
                        nm.Content.Params.ToList().ForEach(x =>
                        {
                            ResolverOverride param = new ParameterOverride(x.Key, x.Value);
                            ro.Add(param);
                        });
                        AddTabItemHandleParams(nm.Content.ItemName, ro.ToArray());
                    }
                }
            });

        }

        #region 初始化菜单权限值
        /// <summary>
        /// Each item's Visibility is computed once, here. A permission that changes later is not
        /// reflected until a new view model is built.
        /// </summary>
        private void InitMenu()
        {
            // Indexing HHotels[0] throws when the user has no hotels, and the cast throws when
            // GetUser returns something other than a THUser.
            MaleControlByVesersiontype MaleControl = StockUsers.VerifyByVersiontype(((THUser)User.GetUser()).HHotels[0].VersionType);

            DdMenuItems = new ObservableCollection<CustomedMenuItem>()
            {
                new CustomedMenuItem(){Id="ddcx",Name="订单查询",Visibility=User.VerifyRolePerm(Constants.CWGL00dd)? Visibility.Visible: Visibility.Collapsed},
                new CustomedMenuItem(){Id="tdgl",Name="团队管理",Visibility=User.VerifyRolePerm(Constants.CWGL00td)? Visibility.Visible : Visibility.Collapsed},
                new CustomedMenuItem(){Id="yyrz",Name="营业日志",Visibility=User.VerifyRolePerm(Constants.CWGL00yy)? Visibility.Visible : Visibility.Collapsed}
            };
            ZwMenuItems = new ObservableCollection<CustomedMenuItem>()
            {     
                new CustomedMenuItem(){Id="kzcx",Name="客账查询",Visibility=User.VerifyRolePerm(Constants.CWGL00kz)? Visibility.Visible : Visibility.Collapsed},
                new CustomedMenuItem(){Id="zjkrzw",Name="走结客人账务",Visibility=User.VerifyRolePerm(Constants.CWGL00zj)? Visibility.Visible : Visibility.Collapsed},
                new CustomedMenuItem(){Id="fzzkzw",Name="非在住客账务",Visibility=User.VerifyRolePerm(Constants.CWGL00fz)? Visibility.Visible : Visibility.Collapsed},
                new CustomedMenuItem(){Id="ysqcx",Name="预授权查询",Visibility=User.VerifyRolePerm(Constants.QTYY0054)? Visibility.Visible : Visibility.Collapsed},
                new CustomedMenuItem(){Id="ydjcx",Name="预订金查询",Visibility=User.VerifyRolePerm(Constants.QTYY0055)? Visibility.Visible : Visibility.Collapsed},
                new CustomedMenuItem(){Id="fpcx",Name="发票查询",Visibility=User.VerifyRolePerm(Constants.CWGL00fp)? Visibility.Visible : Visibility.Collapsed}
            };
            // hyxxgl shows only when both hold: the permission is granted and SetThirdMember
            // returns false. The other two items depend on permission alone.
            HyMenuItems = new ObservableCollection<CustomedMenuItem>()
            {
                new CustomedMenuItem(){Id="hyxxgl",Name="会员信息管理",Visibility=User.VerifyRolePerm(Constants.CWGLhyxx) && !Common.Control.ThirdMember.SetThirdMember()? Visibility.Visible : Visibility.Collapsed},
                new CustomedMenuItem(){Id="hyxfcx",Name="会员消费查询",Visibility=User.VerifyRolePerm(Constants.CWGLhyxf)? Visibility.Visible : Visibility.Collapsed},
                new CustomedMenuItem(){Id="kxfcx",Name="卡消费查询",Visibility=User.VerifyRolePerm(Constants.CWGL0kxf)? Visibility.Visible : Visibility.Collapsed}
            };
            // The item with Id hyjkzk is appended only when the customized config flag
            // "OldFlatVersion" is on, so HyMenuItems holds either three items or four.
            if (MELREVIO.Client.Services.ServiceConnect.HotelConnect.ChkCustomizedConfig("OldFlatVersion"))
            {
                HyMenuItems.Add(new CustomedMenuItem() { Id = "hyjkzk", Name = "会员健康状况", Visibility = User.VerifyRolePerm(Constants.YXGL00jk) ? Visibility.Visible : Visibility.Collapsed });
            }
            DwMenuItems = new ObservableCollection<CustomedMenuItem>()
            {
                new CustomedMenuItem(){Id="dwxxwh",Name="单位信息维护",Visibility=User.VerifyRolePerm(Constants.CWGLdwxx)? Visibility.Visible : Visibility.Collapsed},
                new CustomedMenuItem(){Id="dwztgl",Name="单位账套管理",Visibility=User.VerifyRolePerm(Constants.CWGLdwzt)? Visibility.Visible : Visibility.Collapsed},
                new CustomedMenuItem(){Id="dwzwcl",Name="单位账务处理",Visibility=User.VerifyRolePerm(Constants.CWGLdwcl)? Visibility.Visible : Visibility.Collapsed},
                new CustomedMenuItem(){Id="dwzwcx",Name="单位账务查询",Visibility=User.VerifyRolePerm(Constants.CWGLdwcx)? Visibility.Visible : Visibility.Collapsed},
                new CustomedMenuItem(){Id="dwskcx",Name="单位收款查询",Visibility=User.VerifyRolePerm(Constants.CWGLdwsk)? Visibility.Visible : Visibility.Collapsed}
            };

            // When the version type turns this group off, the collection is left empty rather than
            // filled with collapsed items, so nothing is offered at all.
            if (!MaleControl.ZjMenuItems)
            {
                ZjMenuItems = new ObservableCollection<CustomedMenuItem>();
            }
            else
            {
                ZjMenuItems = new ObservableCollection<CustomedMenuItem>()
                {
                new CustomedMenuItem(){Id="zjxxwh",Name="中介信息维护",Visibility=User.VerifyRolePerm(Constants.CWGLzjxx)? Visibility.Visible: Visibility.Collapsed},
                new CustomedMenuItem(){Id="zjztgl",Name="中介账套管理",Visibility=User.VerifyRolePerm(Constants.CWGLzjzt)? Visibility.Visible : Visibility.Collapsed},
                new CustomedMenuItem(){Id="zjzwcl",Name="中介账务处理",Visibility=User.VerifyRolePerm(Constants.CWGLzjcl)? Visibility.Visible : Visibility.Collapsed},
                new CustomedMenuItem(){Id="zjzwcx",Name="中介账务查询",Visibility=User.VerifyRolePerm(Constants.CWGLzjcx)? Visibility.Visible : Visibility.Collapsed},
                new CustomedMenuItem(){Id="zjskcx",Name="中介收款查询",Visibility=User.VerifyRolePerm(Constants.CWGLzjsk)? Visibility.Visible : Visibility.Collapsed},
                new CustomedMenuItem(){Id="zjfygl",Name="中介返佣管理",Visibility=User.VerifyRolePerm(Constants.CWGLzjfy)? Visibility.Visible : Visibility.Collapsed},
                new CustomedMenuItem(){Id="zjzwcl",Name="OTA账务处理",Visibility=User.VerifyRolePerm(Constants.CWGL0OTA)? Visibility.Visible : Visibility.Collapsed}
                };
            }
            
            JbMenuItems = new ObservableCollection<CustomedMenuItem>()
            {    
                new CustomedMenuItem(){Id="jbsjcx",Name="交班数据查询",Visibility=User.VerifyRolePerm(Constants.CWGLjbcx)? Visibility.Visible : Visibility.Collapsed},
                new CustomedMenuItem(){Id="jbzwcx",Name="交班账务查询",Visibility=User.VerifyRolePerm(Constants.CWGLjbzw)? Visibility.Visible : Visibility.Collapsed}
            };
            BbMenuItems = new ObservableCollection<CustomedMenuItem>()
            {
                new CustomedMenuItem(){Id="bbzx",Name="报表中心",Visibility=User.VerifyRolePerm(Constants.CWGL00bb)||User.VerifyRolePerm(Constants.BBQX00bb)? Visibility.Visible : Visibility.Collapsed},
                new CustomedMenuItem(){Id="zhbb",Name="综合报表",Visibility=User.VerifyRolePerm(Constants.ZHBB0001)? Visibility.Visible : Visibility.Collapsed  }
            };
        }
        #endregion
        #region 人员管理点击事件
        /// <summary>
        /// Each read builds a new DelegateCommand, so there is no shared command instance and no
        /// CanExecute state to refresh. The command parameter is the tab name.
        /// </summary>
        public ICommand AddTabItemCommand 
        {
            get { return new DelegateCommand<string>(AddTabItemHandle); }
        }
        #endregion

        #region 添加tab页
        /// <summary>
        /// The name identifies the view within FinanceViews, and opening the tab is left to
        /// ViewKey.AddTabItem.
        /// </summary>
        private void AddTabItemHandle(string name)
        {
            ViewKey.AddTabItem<FinanceViews>(name, _container, _regionManager, PopWndAction);
        }

        /// <summary>
        /// This is the same call as AddTabItemHandle, with the resolver overrides built from a
        /// report message passed through to AddTabItem.
        /// </summary>
        private void AddTabItemHandleParams(string name, params ResolverOverride[] exParams)
        {
            ViewKey.AddTabItem<FinanceViews>(name, _container, _regionManager, PopWndAction, exParams);
        }

        #endregion

        #region 弹出窗执行
        /// <summary>
        /// Passed as the popup-window callback to AddTabItem. Its body is empty, so the callback
        /// has no effect here.
        /// </summary>
        private void PopWndAction(string name)
        {
        }
        #endregion

        /// <summary>
        /// This reads the same version-type gate as InitMenu. It runs after InitMenu, but the two
        /// do not depend on each other.
        /// </summary>
        private void Init()
        {
            MaleControlByVesersiontype MaleControl = StockUsers.VerifyByVersiontype(((THUser)User.GetUser()).HHotels[0].VersionType);
            // Each group that the version type reports as off has its flag cleared. A flag is
            // never set back to true, so anything the version type leaves on keeps its default of
            // true.
            if (!MaleControl.YdMenuItems)
            {
                _yd = false;
            }
            if (!MaleControl.RzMenuItems)
            {
                _rz = false;
            }
            if (!MaleControl.DdMenuItems)
            {
                _dd = false;
            }
            if (!MaleControl.ZwMenuItems)
            {
                _zw = false;
            }
            if (!MaleControl.HyMenuItems)
            {
                _hy = false;
            }
            if (!MaleControl.DwMenuItems)
            {
                _dw = false;
            }
            if (!MaleControl.ZjMenuItems)
            {
                _zj = false;
            }
            if (!MaleControl.KrMenuItems)
            {
                _kr = false;
            }
            if (!MaleControl.FjMenuItems)
            {
                _fj = false;
            }
            if (!MaleControl.BbMenuItems)
            {
                _bb = false;
            }
        }

        /// <summary>
        /// Any check that fails sets "Collapsed". Passing a check writes nothing, so the property
        /// keeps its earlier value, which is null at construction.
        /// </summary>
        private void permission()
        {
            if (!User.VerifyRolePerm(Constants.QTYY0003))
            {
                Tdgl = "Collapsed";
            }
            if (!User.VerifyRolePerm(Constants.QTYY0005))
            {
                Ddcx = "Collapsed";
            }
            if (!User.VerifyRolePerm(Constants.QTYY0006))
            {
                Kzcx = "Collapsed";
            }
            if (!User.VerifyRolePerm(Constants.QTYY0008))
            {
                Zjkrzw = "Collapsed";
            }
            if (!User.VerifyRolePerm(Constants.QTYY0009))
            {
                Lkzw = "Collapsed";
            }
            if (!User.VerifyRolePerm(Constants.QTYY0015))
            {
                Yyrz = "Collapsed";
            }
            if (!User.VerifyRolePerm(Constants.QTYY0017))
            {
                Hyxxgl = "Collapsed";
            }
            if (!User.VerifyRolePerm(Constants.QTYY0018))
            {
                Hyxfcx = "Collapsed";
            }
            if (!User.VerifyRolePerm(Constants.QTYY0019))
            {
                Hykxfcx = "Collapsed";
            }
            if (!User.VerifyRolePerm(Constants.QTYY0021))
            {
                Jbsjcx = "Collapsed";
            }
            if (!User.VerifyRolePerm(Constants.QTYY0022))
            {
                Jbzwcx = "Collapsed";
            }
            if (!User.VerifyRolePerm(Constants.QTYY0029))
            {
                Zjxxwh = "Collapsed";
            }
            if (!User.VerifyRolePerm(Constants.QTYY0030))
            {
                Zjzwcl = "Collapsed";
            }
            if (!User.VerifyRolePerm(Constants.QTYY0031))
            {
                Zjzwcx = "Collapsed";
            }
            if (!User.VerifyRolePerm(Constants.QTYY0032))
            {
                Zjfygl = "Collapsed";
            }
            if (!User.VerifyRolePerm(Constants.QTYY0033))
            {
                Zjskcx = "Collapsed";
            }
        }
    }
}
