/*
 * Builds the marketing section's top navigation menus and opens marketing tabs when asked. The
 * constructor runs InitMenu, then Init, then permission, and only after that subscribes to two
 * Messenger notifications. InitMenu reads the first hotel's version flags once and combines them
 * with per-item role checks to set each item's Visibility. It also clears the hy and dw flags for
 * the version. Init sets twelve string properties to "Visible", and permission then overwrites
 * those whose role check fails with "Collapsed", so that order matters. AddTabItemCommand and both
 * message handlers all end in ViewKey.AddTabItem<MarketViews> with the same container and region
 * manager.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using ALMERO.SvcModel.SpecialModel;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using Model.UserModels;
using Common;
using Common.ViewModelBase;
using Model;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using CustomedMenuItem = MELREVIO.Controls.CustomControls.CustomedMenuItem; // 菜单项取 010 CustomedMenu.MenuItems 的项类型（028 也用它）

namespace MELREVIO.Client.Main.ViewModel
{
    /// <summary>
    /// View model behind the marketing top navigation; it is constructed through Unity, which
    /// supplies the container and region manager.
    /// </summary>
    public class TopNavYXViewModel:Common.ViewModelBase.BaseViewModel
    {      
        /// <summary>
        /// Kept so every tab opened from this view model goes through the same region manager that
        /// AddTabItem receives.
        /// </summary>
        private readonly IRegionManager _regionManager;
        /// <summary>
        /// Used both to resolve the current-module collection inside the message handler and to
        /// pass to AddTabItem when a tab view is created.
        /// </summary>
        private readonly IUnityContainer _container;
        /// <summary>
        /// Each menu backing field starts as an empty collection, so a getter never returns null.
        /// This holds for MeetingRoomMenuItems even when InitMenu skips it.
        /// </summary>
        private ObservableCollection<CustomedMenuItem> _YdMenuItems=new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _YxMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _HyMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _DwMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _ZjMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _BbMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _CXMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _YHQMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _LPMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _MeetingRoomMenuItems = new ObservableCollection<CustomedMenuItem>();
        /// <summary>
        /// Both flags start true and are only cleared by VersionBypermision during InitMenu.
        /// </summary>
        private bool _hy = true;
        private bool _dw = true;


        /// <summary>
        /// Call order matters: InitMenu must run before Init, and Init before permission. The
        /// handlers are registered last, so no message is processed against half-built menus.
        /// </summary>
        public TopNavYXViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
         
            InitMenu();
            Init();
            permission();
            // Registers with this instance as recipient for string notifications; any other
            // notification text is ignored.
            Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.NotificationMessage<String>>(this,
                                                                                                 nm =>
                                                                                                 {
                                                                                                     // Only the "AddTabItemHandleMarket" notification
                                                                                                     // opens a tab, and its Content is used directly as
                                                                                                     // the tab name.
                                                                                                     if (nm.Notification.Equals("AddTabItemHandleMarket"))
                                                                                                     {
                                                                                                         AddTabItemHandle(nm.Content);
                                                                                                     }
                                                                                                 });

            // Second subscription, for notifications that carry an ItemParamsMsg with a tab name
            // and constructor parameters.
            Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.NotificationMessage<ItemParamsMsg>>(this,
                                                                                                 nm =>
                                                                                                 {
                                                                                                     // Picks the first module entry whose IsCheck is set
                                                                                                     // from the collection registered under
                                                                                                     // CURRENT_MODULE. FirstOrDefault yields null when
                                                                                                     // none is checked.
                                                                                                     NavigtionHeaderModel _select =
                                                                                                         _container.Resolve<ObservableCollection<NavigtionHeaderModel>>(
                                                                                                             Constants.
                                                                                                                 CURRENT_MODULE)
                                                                                                                   .FirstOrDefault(
                                                                                                                       x => x.IsCheck);
                                                                                               
                                                                                                     // Acts only when a module is checked, that module's
                                                                                                     // ModelName equals YXGL, and the notification is
                                                                                                     // "AddYXSysTabReportItem". A null selection is
                                                                                                     // rejected before ModelName is read.
                                                                                                     if (_select != null && Constants.YXGL.Equals(_select.ModelName) && nm.Notification.Equals("AddYXSysTabReportItem"))
                                                                                                     {
                                                                                                         // Converts each key/value entry of Params into a
                                                                                                         // ParameterOverride, in enumeration order. For
                                                                                                         // example, entries a→1 and b→2 become two overrides
                                                                                                         // named "a" and "b", so the container can supply
                                                                                                         // them by parameter name when the view is built.
                                                                                                         List<ResolverOverride> l = new List<ResolverOverride>();
                                                                                                         nm.Content.Params.ToList().ForEach(x=>
                                                                                                             {
                                                                                                                 var p = new ParameterOverride(x.Key,x.Value);
                                                                                                                 l.Add(p);
                                                                                                             });
                                                                                                         // The list becomes an array because
                                                                                                         // AddTabItemHandleParams takes a params
                                                                                                         // ResolverOverride[].
                                                                                                         AddTabItemHandleParams(nm.Content.ItemName,l.ToArray());
                                                                                                     }
                                                                                                 }); 
         
        }

        /// <summary>
        /// Fills the menu collections, each item visible only if its role check passes and, for
        /// marketing items, the version allows it. Each collection is replaced through its property
        /// setter, so bound menus get a PropertyChanged for the new collection.
        /// </summary>
        private void InitMenu()
        {
            // The version flags come from the VersionType of the logged-in user's first hotel.
            // Indexing [0] throws if that user has no hotels.
            MaleControlByVesersiontype vp =
                StockUsers.VerifyByVersiontype(((THUser)User.GetUser()).HHotels[0].VersionType);
            // Captured once and used in the CX, YHQ, LP and Yx item conditions below.
            bool baseMarketing = vp.BaseMarketingInterFace;
            bool advancedMarketing = vp.AdvancedMarketingInterFace;
            // Sets the hy and dw flags from the same version object before any menu is built.
            VersionBypermision(vp);
            // Booking menu items depend only on their own role checks, with no version flag
            // involved.
            YdMenuItems = new ObservableCollection<CustomedMenuItem>
                        {
                            new CustomedMenuItem
                            {
                                Id="yddgl",
                                Name="预订管理",
                                Visibility = User.VerifyRolePerm(Constants.YXGL00yd) ? Visibility.Visible : Visibility.Collapsed
                            },
                            new CustomedMenuItem
                            {
                                Id="ydfj",
                                Name="排房查询",
                                Visibility = User.VerifyRolePerm(Constants.YXGL00pf) ? Visibility.Visible : Visibility.Collapsed
                            },
                            new CustomedMenuItem
                            {
                                Id="yqftnew",
                                Name="远期房态",
                                Visibility = User.VerifyRolePerm(Constants.YXGL00yq) ? Visibility.Visible : Visibility.Collapsed
                            }

                        };
            // Because && binds tighter than ?:, each condition is the whole conjunction. With
            // baseMarketing false and the role granted, the item is still Collapsed. The item is
            // Visible only when both are true.
            CXMenuItems = new ObservableCollection<CustomedMenuItem> {
                new CustomedMenuItem {
                    Id="cxhdgl",
                    Name="促销活动管理",
                    Visibility = baseMarketing && User.VerifyRolePerm(Constants.YXGL00cxhd) ? Visibility.Visible : Visibility.Collapsed
                }
            };

            // All three items share the baseMarketing gate, so a version without it hides every
            // entry while the collection itself keeps three items.
            YHQMenuItems = new ObservableCollection<CustomedMenuItem> {
                new CustomedMenuItem {
                    Id="yhqgl",
                    Name="优惠券管理",
                    Visibility = baseMarketing && User.VerifyRolePerm(Constants.YXGL00yhq) ? Visibility.Visible : Visibility.Collapsed
                },
                 new CustomedMenuItem {
                    Id="ffrz",
                    Name="发放日志",
                    Visibility = baseMarketing && User.VerifyRolePerm(Constants.YXGL00ff) ? Visibility.Visible : Visibility.Collapsed
                },
                new CustomedMenuItem {
                    Id="hxrz",
                    Name="核销日志",
                    Visibility = baseMarketing &&  User.VerifyRolePerm(Constants.YXGL00hx) ? Visibility.Visible : Visibility.Collapsed
                }
            };

            // Same pattern as the previous menu: baseMarketing and the item's role must both hold.
            LPMenuItems = new ObservableCollection<CustomedMenuItem> {
                new CustomedMenuItem {
                    Id="lpgl",
                    Name="礼品管理",
                    Visibility = baseMarketing && User.VerifyRolePerm(Constants.YXGL00lp) ? Visibility.Visible : Visibility.Collapsed
                },
                 new CustomedMenuItem {
                    Id="lpffrz",
                    Name="礼品发放日志",
                    Visibility = baseMarketing && User.VerifyRolePerm(Constants.YXGL00ffrz) ? Visibility.Visible : Visibility.Collapsed
                }
            };
            // Most items here require baseMarketing. "hysjgz" and "hyjfhd" require
            // advancedMarketing instead, so a version with only basic marketing shows at most the
            // other four.
            YxMenuItems = new ObservableCollection<CustomedMenuItem>
                        {
                            new CustomedMenuItem
                            {
                                Id="jfgz",
                                Name="积分规则",
                                Visibility = baseMarketing && User.VerifyRolePerm(Constants.YXGL00jf) ? Visibility.Visible : Visibility.Collapsed
                            },
                            new CustomedMenuItem
                            {
                                Id="jfdhgz",
                                Name="积分兑换规则",
                                Visibility = baseMarketing && User.VerifyRolePerm(Constants.YXGL00dh) ? Visibility.Visible : Visibility.Collapsed
                            },
                            new CustomedMenuItem
                            {
                                Id="hyczzs",
                                Name="会员充值赠送",
                                Visibility = baseMarketing && User.VerifyRolePerm(Constants.YXGL00cz) ? Visibility.Visible : Visibility.Collapsed
                            },                         
                            new CustomedMenuItem
                            {
                                Id="hysjgz",
                                Name="会员升级规则",
                                Visibility = advancedMarketing && User.VerifyRolePerm(Constants.YXGL00sj) ? Visibility.Visible : Visibility.Collapsed
                            },
                            new CustomedMenuItem
                            {
                                Id="jfhh",
                                Name="积分换房活动",
                                Visibility = baseMarketing && User.VerifyRolePerm(Constants.YXGL00hf) ? Visibility.Visible : Visibility.Collapsed
                            },
                            new CustomedMenuItem
                            {
                                Id="hyjfhd",
                                Name="会员积分活动",
                                Visibility =  advancedMarketing &&User.VerifyRolePerm(Constants.YXGL00hd) ? Visibility.Visible : Visibility.Collapsed
                            }

                        };
            // Member menu items are gated by role only. The first item has an extra condition.
            HyMenuItems = new ObservableCollection<CustomedMenuItem>
                        {
                            new CustomedMenuItem
                            {
                                // Hidden when SetThirdMember returns true. Because &&
                                // short-circuits, SetThirdMember is only called when the role
                                // check passes.
                                Id="hyxxgl",
                                Name="会员信息管理",
                                Visibility = User.VerifyRolePerm(Constants.YXGL00xx) && !Common.Control.ThirdMember.SetThirdMember() ? Visibility.Visible : Visibility.Collapsed
                            },
                            new CustomedMenuItem
                            {
                                Id="hyxfcx",
                                Name="会员消费查询",
                                Visibility = User.VerifyRolePerm(Constants.YXGL00xf) ? Visibility.Visible : Visibility.Collapsed
                            },
                            new CustomedMenuItem
                            {
                                Id="kxfcx",
                                Name="卡消费查询",
                                Visibility = User.VerifyRolePerm(Constants.YXGL00kx) ? Visibility.Visible : Visibility.Collapsed
                            }
                        };

            // The extra item is appended after the three fixed ones, so it is fourth when the
            // "OldFlatVersion" customized config is on and absent otherwise.
            if (HotelConnect.ChkCustomizedConfig("OldFlatVersion"))
            {
                // Added to the collection already assigned to HyMenuItems; this raises a
                // collection change rather than a property change.
                HyMenuItems.Add(new CustomedMenuItem
                {
                    Id="hyjkzk",
                    Name="会员健康状况",
                    Visibility = User.VerifyRolePerm(Constants.YXGL00jk) ? Visibility.Visible : Visibility.Collapsed
                });
            }
            

            // Unit menu items depend only on their role checks. Whether the whole group is shown
            // is a separate matter governed by the dw flag.
            DwMenuItems = new ObservableCollection<CustomedMenuItem>
                        {
                            new CustomedMenuItem
                            {
                                Id="dwxxwh",
                                Name="单位信息维护",
                                Visibility = User.VerifyRolePerm(Constants.YXGLdwwh) ? Visibility.Visible : Visibility.Collapsed
                            },
                            new CustomedMenuItem
                            {
                                Id="dwzwcl",
                                Name="单位账务处理",
                                Visibility = User.VerifyRolePerm(Constants.YXGLdwzw) ? Visibility.Visible : Visibility.Collapsed
                            },
                            new CustomedMenuItem
                            {
                                Id="dwzwcx",
                                Name="单位账务查询",
                                Visibility = User.VerifyRolePerm(Constants.YXGLdwcx) ? Visibility.Visible : Visibility.Collapsed
                            },
                            new CustomedMenuItem
                            {
                                Id="dwskcx",
                                Name="单位收款查询",
                                Visibility = User.VerifyRolePerm(Constants.YXGLdwsk) ? Visibility.Visible : Visibility.Collapsed
                            }
                        };
            // When the version flag is off, the property gets an empty collection, so no item of
            // this group can be shown regardless of roles.
            if (!vp.ZjMenuItems)
            {
                ZjMenuItems = new ObservableCollection<CustomedMenuItem>();
            }
            else
            {
                // Every item here carries its own role check.
                ZjMenuItems = new ObservableCollection<CustomedMenuItem>
                                     {
                            new CustomedMenuItem
                            {
                                Id="zjxxwh",
                                Name="中介信息维护",
                                Visibility = User.VerifyRolePerm(Constants.YXGLzjxx) ? Visibility.Visible : Visibility.Collapsed
                            },
                            new CustomedMenuItem
                            {
                                Id="zjzwcl",
                                Name="中介账务处理",
                                Visibility = User.VerifyRolePerm(Constants.YXGLzjzw) ? Visibility.Visible : Visibility.Collapsed
                            },
                            new CustomedMenuItem
                            {
                                Id="zjzwcx",
                                Name="中介账务查询",
                                Visibility = User.VerifyRolePerm(Constants.YXGLzjcx) ? Visibility.Visible : Visibility.Collapsed
                            },
                            new CustomedMenuItem
                            {
                                Id="zjskcx",
                                Name="中介收款查询",
                                Visibility = User.VerifyRolePerm(Constants.YXGLzjsk) ? Visibility.Visible : Visibility.Collapsed
                            },
                            new CustomedMenuItem
                            {
                                Id="zjfygl",
                                Name="中介返佣管理",
                                Visibility = User.VerifyRolePerm(Constants.YXGLfygl) ? Visibility.Visible : Visibility.Collapsed
                            }
                            ,new CustomedMenuItem
                            {
                                Id="zjzwcl",
                                Name="OTA账务处理",
                                Visibility = User.VerifyRolePerm(Constants.YXGL0OTA) ? Visibility.Visible : Visibility.Collapsed
                            }
                        };
            }


            // The first item is visible if either of two role permissions is granted. For example,
            // lacking YXGL00bb but holding BBQX00bb still shows it.
            BbMenuItems = new ObservableCollection<CustomedMenuItem>
                        {
                            new CustomedMenuItem
                            {
                                Id="bbzx",
                                Name="报表中心",
                                Visibility = User.VerifyRolePerm(Constants.YXGL00bb) || User.VerifyRolePerm(Constants.BBQX00bb) ? Visibility.Visible : Visibility.Collapsed
                            },
                            new CustomedMenuItem
                            {
                                Id="zhbb",
                                Name="综合报表",
                                Visibility = User.VerifyRolePerm(Constants.ZHBB0001) ? Visibility.Visible : Visibility.Collapsed
                            }                           
                        };

            //会议室模块
            if (vp.ConferenceRoomManagement)
            {
             // Built only when conference room management is enabled; otherwise the empty
             // collection from the field initializer stays. These items have no role check and are
             // always Visible.
             this.MeetingRoomMenuItems=new ObservableCollection<CustomedMenuItem>{
                          new CustomedMenuItem
                            {
                                Id="mYdgl",
                                Name="会议预订",
                                Visibility =Visibility.Visible            
                            },
                             new CustomedMenuItem
                            {
                                Id="mYqgl",
                                Name="远期管理",
                                Visibility =Visibility.Visible            
                            }
                             
                          };
            }
        }

        /// <summary>
        /// Each read of the property creates a new DelegateCommand. The command parameter is the
        /// string passed on as the tab name.
        /// </summary>
        public ICommand AddTabItemCommand { get { return new DelegateCommand<String>(AddTabItemHandle); } }
        private void AddTabItemHandle(string name)
        {
            // Opens or adds a MarketViews tab for the given name through the shared container and
            // region manager, with no extra resolver overrides.
            ViewKey.AddTabItem<MarketViews>(name, _container, _regionManager, PopWndAction);
        }

        /// <summary>
        /// Same as AddTabItemHandle, but forwards resolver overrides so the created view can
        /// receive parameters from the message payload.
        /// </summary>
        private void AddTabItemHandleParams(string name ,params ResolverOverride[] exParams)
        {
            ViewKey.AddTabItem<MarketViews>(name, _container, _regionManager, PopWndAction, exParams);
        }
        private void PopWndAction(String name)
        {
            
        }

        /// <summary>
        /// Sets the defaults that permission later narrows. Running permission first would let
        /// these assignments undo its collapses.
        /// </summary>
        private void Init()
        {
            // Each value is stored as the text of the Visibility enum ("Visible"), not as the enum
            // itself.
            Hyxxgl = Visibility.Visible.ToString();
            Hyxfcx = Visibility.Visible.ToString();
            Hykxfcx = Visibility.Visible.ToString();
            Zjxxwh = Visibility.Visible.ToString();
            Zjzwcl = Visibility.Visible.ToString();
            Zjzwcx = Visibility.Visible.ToString();
            Zjfygl = Visibility.Visible.ToString();
            Zjskcx = Visibility.Visible.ToString();
            Jfgz = Visibility.Visible.ToString();
            Czzsgz = Visibility.Visible.ToString();
            Jfdhgz = Visibility.Visible.ToString();
            Sjgz = Visibility.Visible.ToString();
        }
        /// <summary>
        /// Like the other menu properties, the setter raises PropertyChanged on every assignment,
        /// even when the same collection is set again.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> YdMenuItems
        {
            get { return _YdMenuItems; }
            set
            {
                _YdMenuItems = value;
                RaisePropertyChanged("YdMenuItems");
            }
        }

        public ObservableCollection<CustomedMenuItem> YxMenuItems
        {
            get { return _YxMenuItems; }
            set
            {
                _YxMenuItems = value;
                RaisePropertyChanged("YxMenuItems");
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

        public ObservableCollection<CustomedMenuItem> BbMenuItems
        {
            get { return _BbMenuItems; }
            set
            {
                _BbMenuItems = value;
                RaisePropertyChanged("BbMenuItems");
            }
        }

        public ObservableCollection<CustomedMenuItem> CXMenuItems
        {
            get { return _CXMenuItems; }
            set
            {
                _CXMenuItems = value;
                RaisePropertyChanged("CXMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> YHQMenuItems
        {
            get { return _YHQMenuItems; }
            set
            {
                _YHQMenuItems = value;
                RaisePropertyChanged("YHQMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> LPMenuItems
        {
            get { return _LPMenuItems; }
            set
            {
                _LPMenuItems = value;
                RaisePropertyChanged("LPMenuItems");
            }
        }
    
        /// <summary>
        /// Holds an empty collection unless InitMenu built the conference room items.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> MeetingRoomMenuItems
        {
            get { return _MeetingRoomMenuItems; }
            set
            {
                _MeetingRoomMenuItems = value;
                RaisePropertyChanged("MeetingRoomMenuItems");
            }
        }
        /// <summary>
        /// These are plain auto-properties without change notification, so their values are settled
        /// by Init and then permission during construction.
        /// </summary>
        public string Hyxxgl { get; set; }
        public string Hyxfcx { get; set; }
        public string Hykxfcx { get; set; }
        public string Zjxxwh { get; set; }
        public string Zjzwcl { get; set; }
        public string Zjzwcx { get; set; }
        public string Zjfygl { get; set; }
        public string Zjskcx { get; set; }
        public string Jfgz { get; set; }
        public string Czzsgz { get; set; }
        public string Jfdhgz { get; set; }
        public string Sjgz { get; set; }
        /// <summary>
        /// Starts true. VersionBypermision writes the backing field directly, so that change raises
        /// no PropertyChanged; only assignments through this setter do.
        /// </summary>
        public bool hy
        {
            get { return _hy; }
            set
            {
                _hy = value;
                RaisePropertyChanged("hy");
            }
        }
        /// <summary>
        /// Same behaviour as hy, driven by the version's DwMenuItems flag.
        /// </summary>
        public bool dw
        {
            get { return _dw; }
            set
            {
                _dw = value;
                RaisePropertyChanged("dw");
            }
        }
        /// <summary>
        /// Only ever lowers the flags. A version that allows both groups leaves them at their
        /// initial true, and nothing here sets them back to true.
        /// </summary>
        private void VersionBypermision(MaleControlByVesersiontype male)
        {
            // The version object's HyMenuItems flag decides hy; it is separate from the
            // HyMenuItems collection of this class.
            if (!male.HyMenuItems)
            {
                _hy = false;
            }
            if (!male.DwMenuItems)
            {
                _dw = false;
            }
        }
        /// <summary>
        /// Collapses each string property whose role is missing; properties whose role is granted
        /// keep the "Visible" set by Init.
        /// </summary>
        private void permission()
        {
            // The three member-related strings are governed by their own role constants, which
            // differ from the YXGL constants used for the menu items in InitMenu.
            if (!User.VerifyRolePerm(Constants.QTYY0017))
            {
                Hyxxgl = Visibility.Collapsed.ToString();
            }
            if (!User.VerifyRolePerm(Constants.QTYY0018))
            {
                Hyxfcx = Visibility.Collapsed.ToString();
            }
            if (!User.VerifyRolePerm(Constants.QTYY0019))
            {
                Hykxfcx = Visibility.Collapsed.ToString();
            }
            // The five intermediary strings are each checked against their own role constant, one
            // by one.
            if (!User.VerifyRolePerm(Constants.QTYY0029))
            {
                Zjxxwh = Visibility.Collapsed.ToString();
            }
            if (!User.VerifyRolePerm(Constants.QTYY0030))
            {
                Zjzwcl = Visibility.Collapsed.ToString();
            }
            if (!User.VerifyRolePerm(Constants.QTYY0031))
            {
                Zjzwcx = Visibility.Collapsed.ToString();
            }
            if (!User.VerifyRolePerm(Constants.QTYY0032))
            {
                Zjfygl = Visibility.Collapsed.ToString();
            }
            if (!User.VerifyRolePerm(Constants.QTYY0033))
            {
                Zjskcx = Visibility.Collapsed.ToString();
            }
            // The four rule strings use a further set of role constants, again separate from the
            // ones InitMenu checks for the matching menu items.
            if (!User.VerifyRolePerm(Constants.HTPZ0015))
            {
                Jfgz = Visibility.Collapsed.ToString();
            }
            if (!User.VerifyRolePerm(Constants.HTPZ0033))
            {
                Czzsgz = Visibility.Collapsed.ToString();
            }
            if (!User.VerifyRolePerm(Constants.HTPZ0034))
            {
                Jfdhgz = Visibility.Collapsed.ToString();
            }
            if (!User.VerifyRolePerm(Constants.HTPZ0020))
            {
                // The last check; after it every string property holds either "Visible" or
                // "Collapsed".
                Sjgz = Visibility.Collapsed.ToString();
            }
        }             
    }
}
