/*
 * Drives data resets for the hotel system from a back-office screen. The three constructors serve
 * different uses. The container constructor registers the view in a Prism region. The boolean
 * constructor immediately loads the table list and resets either all tables or only business
 * tables. The parameterless constructor only decides IsCanUse. The table passes read
 * UserTableslist, which Inint fills from the server, skip or select tables by fixed names, and
 * send each remaining table to ServiceConnect.HotelConnect with a mode string. Init is a separate
 * path: it reads the bound scope flags and calls one server-side procedure per chosen scope,
 * updating MsgText before and after.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ViewModelBase;
using Telerik.Windows.Controls;
using System.Collections;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;
using Common;
using Microsoft.Practices.Prism;
using System.Windows;
using MELREVIO.Client.Services;
using System.Windows.Threading;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Shared.UserCommon;

namespace Backstage.ViewModel
{
    public class DataInitViewModel : BaseViewModel
    {
        #region //数据初始化ViewModel
        /// <summary>
        /// Set only by the container constructor; the other two constructors leave both fields
        /// null.
        /// </summary>
        private IUnityContainer _unity;
        private IRegionManager _region;
        //数据修改列表
        public List<Hashtable> UserTableslist { get; set; }
        /// <summary>
        /// 完全初始化判断
        /// </summary>
        private bool _abslutinit;
        /// <summary>
        /// 是否完全
        /// </summary>
        public bool AbsluteInit
        {
            // Set by the boolean constructor and passed to InintData: true selects the full reset
            // and false the business reset.
            get { return _abslutinit; }
            set { _abslutinit = value; }
        }
        /// <summary>
        ///  正在初始化
        /// </summary>
        public string ContentName
        {
            // Progress text written by InintData and CkInintData before and after each pass. As an
            // auto-property, it does not call RaisePropertyChanged.
            get;
            set;
        }
        /// <summary>
        /// This is the first choice in Init: when it is true, the full-reset branch runs and
        /// IsBusyInit, IsUnit and IsMember are not consulted.
        /// </summary>
        private bool _isAllInit;
        /// <summary>
        /// 前后台完全初始化
        /// </summary>
        public bool IsAllInit
        {
            get { return _isAllInit; }
            set
            {
                _isAllInit = value;
                RaisePropertyChanged("IsAllInit");
            }
        }

        /// <summary>
        /// Starts true, so when IsAllInit is off, Init falls into the business branch by default.
        /// IsBusyFront also defaults to true and IsBusyCk to false, so an untouched instance makes
        /// Init call PmsFrontInitProc with Type 0.
        /// </summary>
        private bool _isBusyInit = true;

        public bool IsBusyInit
        {
            get { return _isBusyInit; }
            set 
            {
                _isBusyInit = value;
                RaisePropertyChanged("IsBusyInit");
            }
        }
        private bool _isAllCkinit;
        /// <summary>
        /// 完全仓库初始化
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
        private bool _isAllFBInit;
        /// <summary>
        /// Starts true, unlike the other scope flags in this class, which start false.
        /// </summary>
        private bool _IsBusyFront = true;

        /// <summary>
        /// //完全前台初始化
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
        /// 业务时前台初始化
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
        /// Starts false, so the business branch of Init reaches a warehouse call only after this is
        /// set.
        /// </summary>
        private bool _isBusyCk;
        /// <summary>
        /// 业务时仓库初始化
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
        /// Init uses this only when IsAllInit, IsBusyInit and IsUnit are all false.
        /// </summary>
        private bool _isMember;
        /// <summary>
        /// 会员信息初始化
        /// </summary>
        public bool IsMember
        {
            get { return _isMember; }
            set
            {
                _isMember = value;
                RaisePropertyChanged("IsMember");
            }
        }
        /// <summary>
        /// Init checks this before IsMember, so when both are set only the unit call is made.
        /// </summary>
        private bool _isUnit;
        /// <summary>
        /// 单位初始化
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
        /// Read only inside the IsAllInit branch of Init, where it adds a marketing call on top of
        /// whichever full-reset call was chosen.
        /// </summary>
        private bool _isMarketing;
        /// <summary>
        /// 营销信息
        /// </summary>
        public bool IsMarketing
        {
            get { return _isMarketing;}
            set 
            {
                _isMarketing = value;
                RaisePropertyChanged("IsMarketing");
            }
        }
        /// <summary>
        /// Holds a Visibility rather than a bool and starts as Collapsed.
        /// </summary>
        private Visibility _is_enabled = Visibility.Collapsed;
        /// <summary>
        /// 判断加载中。。。。。
        /// </summary>
        public Visibility IsEnabled
        {
            get { return _is_enabled; }
            set
            {
                _is_enabled = value;
                RaisePropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// Becomes true only in the parameterless constructor, when JudgeInit returns false;
        /// otherwise it stays false.
        /// </summary>
        private bool _IsCanUse ;

        public bool IsCanUse
        {
            get { return _IsCanUse ; }
            set
            { _IsCanUse = value;
            RaisePropertyChanged("IsCanUse");
            }
        }

        private string _MsgText;

        public string MsgText
        {
            get { return _MsgText; }
            set { _MsgText = value;
            RaisePropertyChanged("MsgText"); }
        }

        public DataInitViewModel(IUnityContainer unity, IRegionManager region)
            : base()
        {
            // Registers a factory with the DataInitView region that resolves the instance named
            // DataInitViewModel from the container whenever the region creates the view. This
            // constructor neither loads tables nor starts a reset.
            DisPlayName = "数据初始化";
            _unity = unity;
            _region = region;
            _region.RegisterViewWithRegion("DataInitView", () => (_unity.Resolve<DataInitViewModel>("DataInitViewModel")));
           
        }

        /// <summary>
        /// 某个方向上的数据初始化
        /// </summary>
        /// <param name="isallclear">满足某个条件初始化</param>
        public DataInitViewModel(bool isallclear)
        {
            // Order matters: the flag is stored and Inint fills UserTableslist before InintData
            // runs, because both table passes iterate that list. Constructing with true therefore
            // runs the full reset synchronously inside the constructor, and any server failure
            // surfaces as an exception from the constructor call.
            _abslutinit = isallclear;
            Inint();
            InintData(AbsluteInit);
            
        }

        /// <summary>
        /// 全部初始化 判断下传输模式
        /// </summary>
        public DataInitViewModel()
        {
            // No tables are loaded here; this constructor only enables use when the server's
            // JudgeInit returns false.
            if (!ServiceConnect.HotelConnect.JudgeInit())
            {
                IsCanUse = true;
            }
        }

        /// <summary>
        ///  初始化
        /// </summary>
        public void InintData(bool absmodethoe)
        {
            try
            {
                // Nothing happens while BackUp returns true. Otherwise the flag picks the pass:
                // true runs AllInintData, which sends mode "0", and false runs BussinessInintData,
                // which sends mode "1". UserTableslist must already have been filled by Inint.
                if (!ServiceConnect.HotelConnect.BackUp() )
                {
                    if (absmodethoe)
                    {
                        ContentName = "正在完全数据初始化中......";
                        AllInintData();
                        ContentName = "数据完全初始化成功！";
                    }
                    else
                    {
                        ContentName = "正在营业数据初始化中......";
                        BussinessInintData();
                        ContentName= "营业数据初始化成功！";
                    }
                }
            }
            catch (Exception ex)
            {

                // Any failure reaches the caller as a System.Exception whose Message matches the
                // original one.
                throw new Exception(ex.Message);
            }
        }

        #region 数据初始化
        /// <summary>
        /// 初始化数据 全部清除
        /// </summary>
        private void Inint()
        {
            // Asks the server for every table, passing a new THSysHz. Each returned Hashtable is
            // read by all three passes through its "tablename" key.
            THSysHz sys = new THSysHz();
            UserTableslist = ServiceConnect.HotelConnect.
                               SearchAllTableName(sys);

        }

        public void Refresh()
        {
          
        }

        //数据全部初始化
        private void AllInintData()
        {
            // Iterates every table returned by Inint: tables named in the list below are left
            // alone, and every other table is reset with mode "0". Names are compared with
            // object.Equals against the stored value, so a string value must match exactly,
            // including case. An entry without the "tablename" key throws NullReferenceException
            // here.
            foreach (Hashtable hashob in UserTableslist)
            {
                // Skipped names include the QRTZ_ tables, users, roles, permissions, hotel and
                // system constants, templates, blobs, goods definitions, warehouses and suppliers.
                if (!(hashob["tablename"].Equals("QRTZ_BLOB_TRIGGERS") ||
                hashob["tablename"].Equals("QRTZ_CALENDARS") ||
                hashob["tablename"].Equals("QRTZ_CRON_TRIGGERS") ||
                hashob["tablename"].Equals("QRTZ_FIRED_TRIGGERS") ||
                hashob["tablename"].Equals("QRTZ_JOB_DETAILS") ||
                hashob["tablename"].Equals("QRTZ_JOB_LISTENERS") ||
                hashob["tablename"].Equals("QRTZ_LOCKS") ||
                hashob["tablename"].Equals("QRTZ_PAUSED_TRIGGER_GRPS") ||
                hashob["tablename"].Equals("QRTZ_SCHEDULER_STATE") ||
                hashob["tablename"].Equals("QRTZ_SIMPLE_TRIGGERS") ||
                hashob["tablename"].Equals("QRTZ_TRIGGER_LISTENERS") ||
                hashob["tablename"].Equals("QRTZ_TRIGGERS") ||
               hashob["tablename"].Equals("t_m_storevaluemode") ||
                hashob["tablename"].Equals("t_s_field") ||
                hashob["tablename"].Equals("t_s_queue") ||
                hashob["tablename"].Equals("t_s_registerInfo") ||
                hashob["tablename"].Equals("t_s_templetcontent") ||
                hashob["tablename"].Equals("t_u_male_model") ||
                hashob["tablename"].Equals("t_u_pay_method") ||
                hashob["tablename"].Equals("t_u_project_rela") ||
                    hashob["tablename"].Equals("t_h_empl") ||
                hashob["tablename"].Equals("t_h_hotel") ||
                hashob["tablename"].Equals("t_h_link") ||
                hashob["tablename"].Equals("t_h_module_const") ||
                hashob["tablename"].Equals("t_h_permission") ||
                hashob["tablename"].Equals("t_h_role") ||
                hashob["tablename"].Equals("t_h_sys_constant") ||
                hashob["tablename"].Equals("t_h_sys_hz") ||
                hashob["tablename"].Equals("t_h_user") ||
                hashob["tablename"].Equals("t_h_user_hotel") ||
                hashob["tablename"].Equals("t_h_user_role") ||
                hashob["tablename"].Equals("t_h_yserver_clicent") ||
                hashob["tablename"].Equals("t_m_pointexchangerule") ||
                hashob["tablename"].Equals("t_m_amountpresentrule") ||
                hashob["tablename"].Equals("t_h_role_perm") ||
                hashob["tablename"].Equals("t_h_serial") ||
                hashob["tablename"].Equals("t_s_templet") ||
                hashob["tablename"].Equals("t_u_settlement") ||
                hashob["tablename"].Equals("t_h_inint")||
                hashob["tablename"].Equals("y_w_goods_category")||
                hashob["tablename"].Equals("t_h_blob") ||
                hashob["tablename"].Equals("t_h_obj_blob") ||
                hashob["tablename"].Equals("t_h_xml_updown")||
                hashob["tablename"].Equals("y_w_goods_info") ||
                hashob["tablename"].Equals("y_w_goods_ratio_detail") ||
                hashob["tablename"].Equals("y_w_goods_unit") ||
                hashob["tablename"].Equals("y_w_goods_unit_rela") ||
                hashob["tablename"].Equals("y_w_warehouse") ||
                hashob["tablename"].Equals("y_w_supplier") ||
                hashob["tablename"].Equals("t_h_updatelog") ||
                hashob["tablename"].Equals("t_s_field") ||
                hashob["tablename"].Equals("t_s_templet") ||
                hashob["tablename"].Equals("t_s_templetcontent")
                                     ))
                {
                    // A failure on one table ends the whole pass: the exception is rethrown, the
                    // remaining tables are not processed, and tables already handled stay handled.
                    try
                    {
                        // A table that reports hotel-code columns goes through InitGetTables with
                        // a THSysHz naming the table and the column. Any other table goes through
                        // InitGetTable by name alone.
                        if (ServiceConnect.HotelConnect.SearchCloumnByHotelCode(hashob["tablename"].ToString()).Count() > 0)
                        {

                            THSysHz ob = new THSysHz();
                            // Each iteration overwrites HotelcodeClomn, so only the last column
                            // returned is sent: if the server lists two columns, the second one is
                            // used.
                            foreach (Hashtable hash in ServiceConnect.HotelConnect.SearchCloumnByHotelCode(hashob["tablename"].ToString()))
                            {
                                ob.Tablename = hashob["tablename"].ToString();
                                ob.HotelcodeClomn = hash["name"].ToString();
                            }
                            ServiceConnect.HotelConnect.InitGetTables(ob, "0");

                        }
                        else
                        {
                            ServiceConnect.HotelConnect.InitGetTable(hashob["tablename"].ToString(), "0");
                        }
                    }

                    catch (Exception ex)
                    { throw; }

                }
            }
        }

        //营业数据初始化
        private void BussinessInintData()
        {
            // Same steps as the full pass but with mode "1" and a longer skip list. It skips every
            // table the full pass skips, and also leaves untouched room types, buildings, guests,
            // departments, member types, price and protocol tables, marketing rules, forward-price
            // tables and all the y_w_ tables that CkInintDatas handles.
            foreach (Hashtable hashob in UserTableslist)
            {
                if (!(hashob["tablename"].Equals("QRTZ_BLOB_TRIGGERS") ||
                hashob["tablename"].Equals("QRTZ_CALENDARS") ||
                hashob["tablename"].Equals("QRTZ_CRON_TRIGGERS") ||
                hashob["tablename"].Equals("QRTZ_FIRED_TRIGGERS") ||
                hashob["tablename"].Equals("QRTZ_JOB_DETAILS") ||
                hashob["tablename"].Equals("QRTZ_JOB_LISTENERS") ||
                hashob["tablename"].Equals("QRTZ_LOCKS") ||
                hashob["tablename"].Equals("QRTZ_PAUSED_TRIGGER_GRPS") ||
                hashob["tablename"].Equals("QRTZ_SCHEDULER_STATE") ||
                hashob["tablename"].Equals("QRTZ_SIMPLE_TRIGGERS") ||
                hashob["tablename"].Equals("QRTZ_TRIGGER_LISTENERS") ||
                hashob["tablename"].Equals("t_m_storevaluemode") ||
                hashob["tablename"].Equals("t_s_field") ||
                hashob["tablename"].Equals("t_s_queue") ||
                hashob["tablename"].Equals("t_s_registerInfo") ||
                hashob["tablename"].Equals("t_s_templetcontent") ||
                hashob["tablename"].Equals("t_u_male_model") ||
                hashob["tablename"].Equals("t_u_pay_method") ||
                hashob["tablename"].Equals("t_u_project_rela") ||
                hashob["tablename"].Equals("t_h_empl") ||
                hashob["tablename"].Equals("t_h_hotel") ||
                hashob["tablename"].Equals("t_h_link") ||
                hashob["tablename"].Equals("t_h_module_const") ||
                hashob["tablename"].Equals("t_h_permission") ||
                hashob["tablename"].Equals("t_h_role") ||
                hashob["tablename"].Equals("t_h_standard") ||
                hashob["tablename"].Equals("t_h_sys_constant") ||
                hashob["tablename"].Equals("t_h_sys_hz") ||
                hashob["tablename"].Equals("t_h_user_hotel") ||
                hashob["tablename"].Equals("t_h_user_role") ||
                hashob["tablename"].Equals("t_h_yserver_clicent") ||
                hashob["tablename"].Equals("t_m_pointexchangerule") ||
                hashob["tablename"].Equals("t_m_amountpresentrule") ||
                hashob["tablename"].Equals("t_h_updatelog") ||
                hashob["tablename"].Equals("t_h_role_perm") ||
                hashob["tablename"].Equals("t_h_user") ||
                hashob["tablename"].Equals("t_r_room_type") ||
                hashob["tablename"].Equals("t_h_template_detail") ||
                hashob["tablename"].Equals("t_h_template") ||
                hashob["tablename"].Equals("t_r_building") ||
                hashob["tablename"].Equals("t_u_guest") ||
                hashob["tablename"].Equals("t_h_serial") ||
                hashob["tablename"].Equals("t_s_templet") ||
                hashob["tablename"].Equals("QRTZ_TRIGGERS") ||
                hashob["tablename"].Equals("y_w_adjust") ||
                hashob["tablename"].Equals("t_m_accrule") ||
                hashob["tablename"].Equals("t_u_member_type") ||
                hashob["tablename"].Equals("t_u_settlement") ||
                hashob["tablename"].Equals("t_h_dept")||
                hashob["tablename"].Equals("t_m_activities")||
                hashob["tablename"].Equals("t_u_lease_manger")||
                hashob["tablename"].Equals("t_m_promotionrule")||
                hashob["tablename"].Equals("t_u_room_price")||
                hashob["tablename"].Equals("t_r_special_room")||
                hashob["tablename"].Equals("t_r_hour_room")||
                hashob["tablename"].Equals("t_u_protocol_unit") ||
                hashob["tablename"].Equals("t_u_settlement") ||
                hashob["tablename"].Equals("t_h_inint") ||
                hashob["tablename"].Equals("t_u_protocol_price")||
                hashob["tablename"].Equals("t_u_medi")||
                hashob["tablename"].Equals("t_u_med_rake_back") ||
                hashob["tablename"].Equals("t_h_updatelog")||
                 hashob["tablename"].Equals("t_r_special_room_price") ||
                hashob["tablename"].Equals("t_r_hour_room_price")||
                hashob["tablename"].Equals("t_h_blob") ||
                hashob["tablename"].Equals("t_h_obj_blob") ||
                 hashob["tablename"].Equals("t_h_xml_updown")||
                hashob["tablename"].Equals("y_w_adjust_detail") ||
        hashob["tablename"].Equals("y_w_allot") ||
        hashob["tablename"].Equals("y_w_allot_detail") ||
        hashob["tablename"].Equals("y_w_check") ||
        hashob["tablename"].Equals("y_w_check_detail") ||
        hashob["tablename"].Equals("t_m_relationmemberstandard") ||
        hashob["tablename"].Equals("y_w_in_warehouse") ||
        hashob["tablename"].Equals("t_s_field") ||
        hashob["tablename"].Equals("t_s_templet") ||
        hashob["tablename"].Equals("t_s_templetcontent") ||
        hashob["tablename"].Equals("y_w_in_warehouse_detail") ||
        hashob["tablename"].Equals("y_w_operate_record") ||
        hashob["tablename"].Equals("y_w_return_goods") ||
        hashob["tablename"].Equals("y_w_return_goods_detail") ||
        hashob["tablename"].Equals("y_w_sale_out")||
        hashob["tablename"].Equals("y_w_sale_out_detail") ||
        hashob["tablename"].Equals("y_w_stock_record") ||
        hashob["tablename"].Equals("y_w_goods_category") ||
        hashob["tablename"].Equals("y_w_goods_info") ||
        hashob["tablename"].Equals("y_w_goods_ratio_detail") ||
        hashob["tablename"].Equals("y_w_goods_unit") ||
        hashob["tablename"].Equals("y_w_goods_unit_rela") ||
        hashob["tablename"].Equals("y_w_supplier") ||
        hashob["tablename"].Equals("y_w_warehouse")||
        hashob["tablename"].Equals("t_m_pointsrule")||
        hashob["tablename"].Equals("t_h_forward_price_medi")||
        hashob["tablename"].Equals("t_h_forward_price_unit")||
        hashob["tablename"].Equals("t_h_forward_price_member")||
        hashob["tablename"].Equals("t_h_forward_price_medi_history")||
        hashob["tablename"].Equals("t_h_forward_price_unit_history")||
        hashob["tablename"].Equals("t_h_forward_price_member_history")
                    ))
                {
                    // As in the full pass, one failing table stops the loop and the exception
                    // propagates to InintData.
                    try
                    {
                        if (ServiceConnect.HotelConnect.SearchCloumnByHotelCode(hashob["tablename"].ToString()).Count() > 0)
                        {
                            THSysHz ob = new THSysHz();
                            foreach (Hashtable hash in ServiceConnect.HotelConnect.SearchCloumnByHotelCode(hashob["tablename"].ToString()))
                            {
                                ob.Tablename = hashob["tablename"].ToString();
                                ob.HotelcodeClomn = hash["name"].ToString();
                            }
                            ServiceConnect.HotelConnect.InitGetTables(ob,"1");

                        }
                        else
                        {
                            ServiceConnect.HotelConnect.InitGetTable(hashob["tablename"].ToString(),"1");
                        }
                    }

                    catch (Exception ex)
                    { throw; }

                }
            }
        }
        /// <summary>
        /// 仓库
        /// </summary>
        private void CkInintDatas()
        {
            // Works the opposite way from the other two passes: only the fourteen y_w_ tables
            // listed are reset, with mode "ck", and every other table is ignored. The goods, unit,
            // warehouse and supplier tables are not among them.
            foreach (Hashtable hashob in UserTableslist)
            {
                if (hashob["tablename"].Equals("y_w_adjust")
                     || hashob["tablename"].Equals("y_w_adjust_detail") ||
        hashob["tablename"].Equals("y_w_allot") ||
        hashob["tablename"].Equals("y_w_allot_detail") ||
        hashob["tablename"].Equals("y_w_check") ||
        hashob["tablename"].Equals("y_w_check_detail") ||
        hashob["tablename"].Equals("y_w_in_warehouse") ||
        hashob["tablename"].Equals("y_w_in_warehouse_detail") ||
        hashob["tablename"].Equals("y_w_operate_record") ||
        hashob["tablename"].Equals("y_w_return_goods") ||
        hashob["tablename"].Equals("y_w_return_goods_detail") ||
        hashob["tablename"].Equals("y_w_sale_out")||
        hashob["tablename"].Equals("y_w_sale_out_detail") ||
        hashob["tablename"].Equals("y_w_stock_record")
                    )
                {
                    try
                    {
                        if (ServiceConnect.HotelConnect.SearchCloumnByHotelCode(hashob["tablename"].ToString()).Count() > 0)
                        {
                            THSysHz ob = new THSysHz();
                            foreach (Hashtable hash in ServiceConnect.HotelConnect.SearchCloumnByHotelCode(hashob["tablename"].ToString()))
                            {
                                ob.Tablename = hashob["tablename"].ToString();
                                ob.HotelcodeClomn = hash["name"].ToString();
                            }
                            ServiceConnect.HotelConnect.InitGetTables(ob, "ck");

                        }
                        else
                        {
                            ServiceConnect.HotelConnect.InitGetTable(hashob["tablename"].ToString(), "ck");
                        }
                    }

                    catch (Exception ex)
                    { throw; }

                }
            }
        }

        /// <summary>
        /// 仓库初始化
        /// </summary>
        public void CkInintData()
        {
            try
            {
                // Unlike InintData, this public entry point loads the table list itself, so it
                // needs no earlier Inint call. The reset still runs only while BackUp returns
                // false.
                Inint();
                if (!ServiceConnect.HotelConnect.BackUp())
                {
                    ContentName = "正在仓库初始化中......";
                CkInintDatas();
                ContentName = "仓库数据初始化成功！";
                }
            }

            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
        }
        #endregion

        public void Init()
        {
            // Only one of four scopes runs, checked in this order: IsAllInit, IsBusyInit, IsUnit,
            // IsMember. The closing MsgText is set only if every server call returns; an exception
            // leaves the in-progress text showing.
            MsgText = "正在初始化。。。。。。";
            // Collects the return values of the server calls. In the two combined branches the
            // value is assigned rather than added.
            int judge = 0;
            //判断数据初始。。
            if (IsAllInit)
            {
                // In the full scope, setting both warehouse and front flags triggers a single
                // SavePmsInit call with Type 1. Setting only one flag calls that scope's own
                // procedure.
                if (IsAllCkinit && IsAllFBInit)
                {
                    judge = ServiceConnect.HotelConnect.SavePmsInit(new HzDataInitModel()
                    {
                        Type = 1,
                        Hotelcode = ((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).HotelCode,
                        SiteCode=StockUsers.GetStockUser().SiteCode
                    });
                }
                else if (IsAllCkinit)
                {
                    // Type values are not uniform across scopes. A warehouse-only full reset sends
                    // Type 0 here, while the business branch sends Type 1 to the same procedure.
                    // PmsFrontInitProc is the reverse: Type 1 in the full scope and Type 0 in the
                    // business scope.
                    judge +=ServiceConnect.HotelConnect.WarehouseInitProc(new HzDataInitModel() 
                    { Type = 0,
                       Hotelcode = ((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).HotelCode,
                       SiteCode=StockUsers.GetStockUser().SiteCode 
                    });
                }
                else if (IsAllFBInit)
                {
                    judge += ServiceConnect.HotelConnect.PmsFrontInitProc(new HzDataInitModel() 
                    { Type = 1,
                      Hotelcode = ((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).HotelCode,
                      SiteCode=StockUsers.GetStockUser().SiteCode
                    });
                }

                // Runs in addition to whichever call above was made. It also runs when no call was
                // made because both the warehouse and front flags are false.
                if (IsMarketing)
                {
                    judge += ServiceConnect.HotelConnect.MarketingInitProc(new HzDataInitModel()
                    {
                        Hotelcode= ((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).HotelCode,
                        SiteCode=StockUsers.GetStockUser().SiteCode
                    });
                }
            }
            else if (IsBusyInit)
            {
              
                // The business scope mirrors the full one, except that setting both flags calls
                // SavePmsInit with Type 0.
                if (IsBusyCk && IsBusyFront)
                {
                    judge = ServiceConnect.HotelConnect.SavePmsInit(new HzDataInitModel()
                    {
                        Type = 0,
                        Hotelcode = ((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).HotelCode,
                        SiteCode = StockUsers.GetStockUser().SiteCode
                    });
                }
                else if (IsBusyCk)
                {
                    judge += ServiceConnect.HotelConnect.WarehouseInitProc(new HzDataInitModel()
                    {
                        Type = 1,
                        Hotelcode = ((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).HotelCode,
                        SiteCode = StockUsers.GetStockUser().SiteCode 
                    });
                }
                else if (IsBusyFront)
                {
                    judge += ServiceConnect.HotelConnect.PmsFrontInitProc(new HzDataInitModel()
                    {
                        Type = 0,
                        Hotelcode = ((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).HotelCode,
                        SiteCode = StockUsers.GetStockUser().SiteCode
                    });
                }
            }
            else if (IsUnit)
            {
                // The unit and member resets send only Type, with no Hotelcode or SiteCode. Type 1
                // selects the unit reset here and Type 0 the member reset below.
                judge += ServiceConnect.HotelConnect.MenberAndUnitInit(new HzDataInitModel() 
                { Type = 1 });
            }
            else if(IsMember)
            {
                judge += ServiceConnect.HotelConnect.MenberAndUnitInit(new HzDataInitModel() 
                { Type = 0 });
            }
            // Reached only when no server call above threw.
            MsgText = "初始化完成!";
        }
        #endregion

    }
}
