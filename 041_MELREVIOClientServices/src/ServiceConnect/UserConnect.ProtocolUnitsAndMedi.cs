/*
 * Client-side wrappers that forward guest-goods, protocol-unit and intermediary requests to remote
 * service contracts through CommonServiceInvoke and reshape the replies for UI binding. Lists come
 * back as List or Page results and are copied into ObservableCollection or DataPage objects,
 * keeping the PageUtil the server returns. Account and charge queries arrive as lists of Hashtable
 * rows keyed by column name. ConvertuMedi or ConvertuOTA map each row onto a UnitAccountModel, and
 * QueryUMediFeat does the same inline for MediFeatModel. The two goods methods turn failures into
 * false, while the other methods let exceptions reach the caller, and none of them keeps state of
 * its own.
 */
using System;
using System.ServiceModel;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.User;
using GalaSoft.MvvmLight.Ioc;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Model.Common;
using Model.HotelModels;
using Model.UserModels;
using Model;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Server.Models.Utils;

namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class UserConnect
    {
        #region 登记物品管理
        /// <summary>
        /// Copies the edited model onto the service entity, sends it to the goods service and
        /// returns the service's bool. Any exception, whether from the copy or from the call,
        /// yields false instead of propagating. The goods object is changed in place, so the
        /// caller's instance shows the model's values even when the update fails.
        /// </summary>
        public static bool UpdateUGuestsGoods(TUGuestsGoodsManagement goods, GuestsGoodsManagementModel m)
        {
            try
            {
                if (!m.Equals(null))
                {
                    // Id and HotelCode are copied along with the editable fields, so the entity
                    // sent identifies which record the service updates.
                    goods.Id = m.Id;
                    goods.HotelCode = m.HotelCode;
                    goods.StorageTime = m.StorageTime;
                    goods.GoogsType = m.GoogsType;
                    goods.GoogsName = m.GoogsName;
                    goods.GuestName = m.GuestName;
                    goods.Mobile = m.Mobile;
                    goods.RoomNo = m.RoomNo;
                    goods.ReferencePrice = m.ReferencePrice;
                    goods.Remark = m.Remark;
                    goods.OrderNo = m.OrderNo;
                    goods.ReceiveTime = m.ReceiveTime;
                    goods.ReceiveOperator = m.ReceiveOperator;
                    // The receipt flag is inverted when stored: AIsReceive true is written as 0
                    // and false as 1, so any code reading IsReceive must use the same mapping.
                    goods.IsReceive = m.AIsReceive ? 0 : 1;
                }
                // The update is sent whether or not the copy block ran; when it did not run, goods
                // goes out exactly as the caller passed it.
                return CommonServiceInvoke.Invoke<IUGuestsGoodsManagementService, bool>(client => client.UpdateUGuestsGoodsManagement(goods));
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends a new goods record unchanged. As with the update, every failure becomes false, so
        /// a false result cannot tell a service refusal from a connection error.
        /// </summary>
        public static bool SaveGuestsGoodsInfo(TUGuestsGoodsManagement goods)
        {
            try
            {
                return CommonServiceInvoke.Invoke<IUGuestsGoodsManagementService, bool>(client => client.SaveUGuestsGoodsManagement(goods));
            }

            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region 单位与中间人
        //中间人/单元 检索 提供简单的检索单位或中间人
        public static ObservableCollection<TUProtocolUnit> SearchUProtocolUnit(TUProtocolUnit tuProtocolUnit)
        {
            try
            {
                // The filter object is passed through untouched, so matching rules are decided
                // entirely by the service.
                List<TUProtocolUnit> lstAllProtocolUnit = CommonServiceInvoke.Invoke<IUnitMediService, List<TUProtocolUnit>>(client => client.LS_SearchUProtocolUnit(tuProtocolUnit));
                ObservableCollection<TUProtocolUnit> lstAllProtocolUnit_ = new ObservableCollection<TUProtocolUnit>();
                // Items are copied one by one into an ObservableCollection so views bound to the
                // result get change notifications; order follows the service list.
                foreach (TUProtocolUnit tuProtocolUnit_ in lstAllProtocolUnit)
                {
                    lstAllProtocolUnit_.Add(tuProtocolUnit_);
                }
                return lstAllProtocolUnit_;
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace, so callers must handle service errors
                // themselves.
                throw;
            }

        }

        /// <summary>
        /// Returns one page of protocol units. isLink chooses the service operation: true calls
        /// LS_SearchUProtocolUnitPage and false calls SearchUProtocolUnitPage, and both receive
        /// pageUtil and true as the third argument. The DataPage is created before the call, so
        /// when no list comes back its List stays empty and its PageUtil stays unset.
        /// </summary>
        public static DataPage<TUProtocolUnit> SearchUProtocolUnitPageByguestsource(TUProtocolUnit tuProtocolUnit, PageUtil pageUtil, bool isLink = false)
        {
            DataPage<TUProtocolUnit> dataPage = new DataPage<TUProtocolUnit>();
            try
            {
                TUProtocolUnit[] lstTUProtocolUnits = null;
                PageUtil page = null;
                if (isLink)
                {
                    Page<TUProtocolUnit> PageProtocolUnit = CommonServiceInvoke.Invoke<IUnitMediService, Page<TUProtocolUnit>>(client => client.LS_SearchUProtocolUnitPage(tuProtocolUnit, pageUtil, true));
                    // The server page is split into its items and its PageUtil, which holds the
                    // paging state the service returned.
                    lstTUProtocolUnits = PageProtocolUnit.List.ToArray();
                    page = PageProtocolUnit.pageUtil;
                }
                else
                {
                    Page<TUProtocolUnit> PageProtocolUnit = CommonServiceInvoke.Invoke<IUnitMediService, Page<TUProtocolUnit>>(client => client.SearchUProtocolUnitPage(tuProtocolUnit, pageUtil, true));
                    lstTUProtocolUnits = PageProtocolUnit.List.ToArray();
                    page = PageProtocolUnit.pageUtil;
                }
                if (lstTUProtocolUnits != null)
                {
                    foreach (var tuProtocolUnits_ in lstTUProtocolUnits)
                    {
                        dataPage.List.Add(tuProtocolUnits_);
                    }
                    // PageUtil comes from the server reply, not the pageUtil argument, so totals
                    // counted by the service reach the caller.
                    dataPage.PageUtil = page;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dataPage;
        }


        //删除 
        public static string DeleteUProtocolUnit(TUProtocolUnit uProtocolUnit)
        {
            // There is no try block, so any exception from the invocation goes straight to the
            // caller. The string result is whatever the service reports.
            return CommonServiceInvoke.Invoke<IUnitMediService, string>(client => client.DeleteUProtocolUnit(uProtocolUnit));

        }

        //保存或修改
        public static string UpdateorAddUProtocolUnit(TUProtocolUnit obj, List<TUProtocolPrice> protocolPriceList)
        {
            // Saves or updates a unit together with its protocol prices. A null price list is
            // forwarded as null, and otherwise the list is sent as given. The returned string
            // comes from the service.
            try
            {
                string SendBackString = String.Empty;
                if (protocolPriceList == null)
                {
                    SendBackString = CommonServiceInvoke.Invoke<IUnitMediService, string>(client => client.UpdateorAddUProtocolUnit(obj, null));

                }
                else
                {
                    SendBackString = CommonServiceInvoke.Invoke<IUnitMediService, string>(client => client.UpdateorAddUProtocolUnit(obj, protocolPriceList));

                }

                return SendBackString;
            }
            catch (Exception)
            {
                throw;
            }
        }
        //单位/中间人 查询（新增检索条件）
        public static ObservableCollection<TUMedi> SearchUMedi(TUMedi tuMedi)
        {
            try
            {
                // Results are copied into a new ObservableCollection in service order, and errors
                // are rethrown to the caller.
                ObservableCollection<TUMedi> lstUMedi = new ObservableCollection<TUMedi>();
                List<TUMedi> lstUMediTmp = CommonServiceInvoke.Invoke<IUnitMediService, List<TUMedi>>(client => client.SearchUMedi(tuMedi));
                foreach (TUMedi uMedi in lstUMediTmp)
                {
                    lstUMedi.Add(uMedi);
                }
                return lstUMedi;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Copies results exactly as SearchUMedi does but calls the service's SearchUMediNew
        /// operation; the two methods differ only in which server query runs.
        /// </summary>
        public static ObservableCollection<TUMedi> SearchUMediNew(TUMedi tuMedi)
        {
            try
            {
                ObservableCollection<TUMedi> lstUMedi = new ObservableCollection<TUMedi>();
                List<TUMedi> lstUMediTmp = CommonServiceInvoke.Invoke<IUnitMediService, List<TUMedi>>(client => client.SearchUMediNew(tuMedi));
                foreach (TUMedi uMedi in lstUMediTmp)
                {
                    lstUMedi.Add(uMedi);
                }
                return lstUMedi;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Paged intermediary search. Items are copied into the DataPage list, and the reply's
        /// PageUtil replaces the page state the caller sent.
        /// </summary>
        public static DataPage<TUMedi> SearchUMediPage(TUMedi uMedi, PageUtil pageUtil)
        {
            DataPage<TUMedi> dataPage = new DataPage<TUMedi>();
            try
            {
                Page<TUMedi> PageMedi = CommonServiceInvoke.Invoke<IUnitMediService, Page<TUMedi>>(client => client.SearchUMediPage(uMedi, pageUtil));
                foreach (var medi in PageMedi.List)
                {
                    dataPage.List.Add(medi);
                }
                dataPage.PageUtil = PageMedi.pageUtil;
            }
            catch (Exception)
            {
                throw;
            }
            return dataPage;
        }

        #endregion
        #region 挂账记录
        //多条件查询
        public static ObservableCollection<UnitAccountModel> QueryUMedi(TUMedi tuMedi)
        {
            try
            {
                // Rows arrive as Hashtables keyed by column name, and ConvertuMedi turns them into
                // UnitAccountModel objects. QuerUMediAccount, QueryUnitAttcoun and their paged
                // variants use the same conversion, so a new column must be mapped there before it
                // appears in any of them.
                IList<Hashtable> lstuMedis = CommonServiceInvoke.Invoke<IUnitMediService, IList<Hashtable>>(client => client.QueryUMedi(tuMedi));
                return ConvertuMedi(lstuMedis);
            }
            catch (Exception)
            {
                throw;
            }
        }

        //多条件查询
        public static ObservableCollection<MediFeatModel> QueryUMediFeat(TUMedi uMedi)
        {
            // Each Hashtable row becomes one MediFeatModel. Keys not checked below are ignored,
            // and a row with no matching keys still adds a model with default values.
            ObservableCollection<MediFeatModel> lstMediFeat = new ObservableCollection<MediFeatModel>();
            try
            {
                IList<Hashtable> lstMedis = CommonServiceInvoke.Invoke<IUnitMediService, IList<Hashtable>>(client => client.QueryUMediFeat(uMedi));
                for (int i = 0; i < lstMedis.Count(); i++)
                {
                    var model = new MediFeatModel();
                    foreach (DictionaryEntry de in lstMedis[i])
                    {
                        if (de.Key.ToString() == "medi_name")
                            model.MediName = de.Value == null ? "" : de.Value.ToString();

                        if (de.Key.ToString() == "salesman")
                            model.SalesMan = de.Value == null ? "" : de.Value.ToString();

                        if (de.Key.ToString() == "user_id")
                            model.UserId = de.Value == null ? "" : de.Value.ToString();

                        // arch_mode is compared as a string code. Values "1" through "6" map to
                        // fixed labels (for example, "2" gives "按间夜"), while null or any other
                        // value gives "无".
                        if (de.Key.ToString() == "arch_mode")
                            model.ArchMode = de.Value == null ? "无" : de.Value.ToString() == "1" ? "按房费" : de.Value.ToString() == "2" ? "按间夜" : de.Value.ToString() == "3" ? "固定额" : de.Value.ToString() == "4" ? "按协议方式" : de.Value.ToString() == "5" ? "按消费" : de.Value.ToString() == "6" ? "按挂账额度" : "无";

                        if (de.Key.ToString() == "contract_no")
                            model.ContractNo = de.Value == null ? "" : de.Value.ToString();

                        if (de.Key.ToString() == "medi_code")
                            model.MediCode = de.Value == null ? "" : de.Value.ToString();

                        if (de.Key.ToString() == "checkInno")
                            model.CheckInno = de.Value == null ? "" : de.Value.ToString();

                        if (de.Key.ToString() == "roomcharge")
                        {
                            // continue skips only the remaining key checks for this entry. Each
                            // entry holds a single key, so nothing else is lost, and RoomCharge
                            // keeps its default when the column is null.
                            if (de.Value == null) continue;
                            // Convert.ToDecimal accepts any convertible boxed number or numeric
                            // string, unlike the direct unboxing casts used in the converters
                            // below.
                            model.RoomCharge = System.Convert.ToDecimal(de.Value);
                        }

                        if (de.Key.ToString() == "other")
                        {
                            if (de.Value == null) continue;
                            model.Other = Convert.ToDecimal(de.Value);
                        }

                        if (de.Key.ToString() == "fanyong")
                        {
                            if (de.Value == null) continue;
                            model.FanYong = Convert.ToDecimal(de.Value);
                        }

                        // Night is stored as a float through Convert.ToSingle, and a null value
                        // leaves it at its default.
                        if (de.Key.ToString() == "night")
                            if (de.Value != null) model.Night = Convert.ToSingle(de.Value);

                    }

                    // One model is added per row, so the output keeps the service's row count and
                    // order.
                    lstMediFeat.Add(model);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return lstMediFeat;
        }

        //账户余额查询
        public static ObservableCollection<UnitAccountModel> QuerUMediAccount(TUMedi tuMedi)
        {
            try
            {
                IList<Hashtable> lstuMedis = CommonServiceInvoke.Invoke<IUnitMediService, IList<Hashtable>>(client => client.QuerUMediAccount(tuMedi));
                return ConvertuMedi(lstuMedis);
            }
            catch (Exception)
            {
                throw;
            }
        }

        //账户余额查询
        public static DataPage<UnitAccountModel> QuerUMediAccountPage(TUMedi tuMedi, PageUtil pageUtil)
        {
            DataPage<UnitAccountModel> dataPage = new DataPage<UnitAccountModel>();
            try
            {

                // The reply's List is converted as a whole and replaces the DataPage's list, and
                // the reply's PageUtil carries the server's paging state.
                Page<Hashtable> lstuMedis = CommonServiceInvoke.Invoke<IUnitMediService, Page<Hashtable>>(client => client.QuerUMediAccountPage(tuMedi,pageUtil));
                dataPage.List = ConvertuMedi(lstuMedis.List);
                dataPage.PageUtil = lstuMedis.pageUtil;
            }
            catch (Exception)
            {
                throw;
            }
            return dataPage;
        }

        //挂账查询
        public static ObservableCollection<UnitAccountModel> QueryUnitAttcoun(TUMedi tuMedi)
        {
            ObservableCollection<UnitAccountModel> uMedis = new ObservableCollection<UnitAccountModel>();
            try
            {
                // Service rows go through ConvertuMedi, and an exception in either the call or the
                // conversion is rethrown.
                uMedis = ConvertuMedi(CommonServiceInvoke.Invoke<IUnitMediService, IList<Hashtable>>(client => client.QueryUnitAttcoun(tuMedi)));
            }
            catch (Exception)
            {
                throw;
            }
            return uMedis;
        }

        //挂账查询
        public static DataPage<UnitAccountModel> QueryUnitAttcounPage(TUMedi tuMedi, PageUtil pageUtil)
        {
            DataPage<UnitAccountModel> dataPage = new DataPage<UnitAccountModel>();
            try
            {
                Page<Hashtable> page = CommonServiceInvoke.Invoke<IUnitMediService, Page<Hashtable>>(client => client.QueryUnitAttcounPage(tuMedi,pageUtil));
                // The paged charge query reuses ConvertuMedi, so its rows get the same limit
                // labels and remaining amounts as the unpaged QueryUnitAttcoun.
                dataPage.List = ConvertuMedi(page.List);
                dataPage.PageUtil = page.pageUtil;
            }
            catch (Exception)
            {
                throw;
            }
            return dataPage;
        }

        //LX挂账余额查询
        public static ObservableCollection<UnitAccountModel> QueryOTAAttcoun(TUMedi tuMedi)
        {
            ObservableCollection<UnitAccountModel> uMedis = new ObservableCollection<UnitAccountModel>();
            try
            {
                // OTA balance rows use ConvertuOTA, which reads a different key set than
                // ConvertuMedi; for example, custom_acc fills the archive number and yfzje fills
                // _jsysk.
                uMedis = ConvertuOTA(CommonServiceInvoke.Invoke<IUnitMediService, IList<Hashtable>>(client => client.QueryOTAAttcoun(tuMedi)));
            }
            catch (Exception)
            {
                throw;
            }
            return uMedis;
        }

        /// <summary>
        /// Unlike the other members here, this is an instance method, so callers need a UserConnect
        /// instance. Otherwise it mirrors QueryUnitAttcounPage but calls the QueryUMediPage
        /// operation.
        /// </summary>
        public DataPage<UnitAccountModel> QueryUMediPage(TUMedi uMedi, PageUtil pageUtil)
        {
            var dataPage = new DataPage<UnitAccountModel>();
            try
            {
                Page<Hashtable> page = CommonServiceInvoke.Invoke<IUnitMediService, Page<Hashtable>>(client => client.QueryUMediPage(uMedi, pageUtil));
                dataPage.List = ConvertuMedi(page.List);
                dataPage.PageUtil = page.pageUtil;
            }
            catch (Exception)
            {
                throw;
            }
            return dataPage;
        }

        #region 转换
        /// <summary>
        /// Maps OTA balance rows onto UnitAccountModel. Numeric columns are unboxed straight to
        /// decimal, with null becoming 0, so the service must box them as decimal or the cast
        /// throws InvalidCastException, which is rethrown. Fields outside the key set keep their
        /// defaults. None of the labels, remaining limits or _qt that ConvertuMedi derives are set
        /// here.
        /// </summary>
        private static ObservableCollection<UnitAccountModel> ConvertuOTA(IList<Hashtable> uMedis)
        {
            ObservableCollection<UnitAccountModel> lstModel = new ObservableCollection<UnitAccountModel>();
            try
            {
                // Rows are converted in service order, and each row yields exactly one model.
                for (int i = 0; i < uMedis.Count(); i++)
                {
                    UnitAccountModel model = new UnitAccountModel();
                    foreach (DictionaryEntry de in uMedis[i])
                    {
                        // This check stands apart from the else-if chain below. custom_acc is
                        // converted with ToString and falls back to "" when null.
                        if (de.Key.ToString() == "custom_acc")
                            model._archives_no = de.Value == null ? "" : de.Value.ToString();
                        // Two columns feed differently named fields: yfzje fills _jsysk and wjszje
                        // fills _wjsze. Only the first matching branch runs, which is harmless
                        // because each entry has a single key.
                        if (de.Key.ToString() == "md")
                            model._md = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "xj")
                            model._xj = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "yhk")
                            model._yhk = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "yfzje")
                            model._jsysk = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "zp")
                            model._zp = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "zjfy")
                            model._zjfy = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "wjszje")
                            model._wjsze = de.Value == null ? 0 : (decimal)de.Value;
                    }
                    lstModel.Add(model);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return lstModel;
        }

        /// <summary>
        /// Maps account rows onto UnitAccountModel in two stages per row. The loop first copies
        /// columns by key, and only after every key is read are the remaining limits and _qt
        /// derived. Hashtable enumeration order is unspecified, so any value that depends on two
        /// columns must wait until after the loop.
        /// </summary>
        private static ObservableCollection<UnitAccountModel> ConvertuMedi(IList<Hashtable> uMedis)
        {
            // Sentinel compared against both attach amounts; an amount equal to -1 is shown as
            // "无限制".
            int mycost = -1;

            ObservableCollection<UnitAccountModel> lstModel = new ObservableCollection<UnitAccountModel>();
            try
            {
                for (int i = 0; i < uMedis.Count(); i++)
                {
                    UnitAccountModel model = new UnitAccountModel();
                    foreach (DictionaryEntry de in uMedis[i])
                    {
                        // Each column is unboxed or converted to its field's type. Null decimal
                        // columns become 0 and null text columns become "", custom_type is unboxed
                        // as a nullable short, and classify_name goes through Convert.ToString.
                        // Keys not listed are ignored.
                        if (de.Key.ToString() == "md")
                            model._md = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "xj")
                            model._xj = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "yhk")
                            model._yhk = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "hyk")
                            model._hyk = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "yskxj")
                            model._yskxj = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "yskyhk")
                            model._yskyhk = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "yskzp")
                            model._yskzp = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "yskali")
                            model._yskali = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "yskwxin")
                            model._yskwxin = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "jsysk")
                            model._jsysk = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "zdy")
                            model._zdy = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "wxin")
                            model._wxin = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "ali")
                            model._ali = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "zjgz")
                            model._zjgz = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "dwgz")
                            model._dwgz = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "zp")
                            model._zp = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "zjfy")
                            model._zjfy = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "zjfy_settle")
                            model._zjfy_settle = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "zjzfyj")
                            model._zjzfyj = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "zjzfyj_settle")
                            model._zjzfyj_settle = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "medi_attach_amount")
                        {
                            // Casting to decimal? lets a null column through and leaves both
                            // fields unset; a non-null value must be a boxed decimal or the cast
                            // throws.
                            decimal? number = (decimal?)de.Value;
                            if (number != null)
                            {
                                // Zero and -1 get fixed labels for both the limit and its
                                // remaining amount. Any other value is stored as its string form,
                                // and its remaining amount is computed after the loop.
                                if (number == 0)
                                {
                                    model._medi_attach_amount = "不允许挂账";
                                    model._gzsyed = "不允许挂账";
                                }
                                else if (number == mycost)
                                {
                                    model._medi_attach_amount = "无限制";
                                    model._gzsyed = "无限制";
                                }
                                else
                                {
                                    model._medi_attach_amount = System.Convert.ToString(number);
                                }
                            }

                        }
                        else if (de.Key.ToString() == "unit_attach_amount")
                        {
                            // Applies the same rules as medi_attach_amount, writing the unit's
                            // limit and its remaining amount in _dwgzsyed.
                            var number = (decimal?)de.Value;
                            if (number != null)
                            {
                                if (number == 0)
                                {
                                    model._unit_attach_amount = "不允许挂账";
                                    model._dwgzsyed = "不允许挂账";
                                }
                                else if (number == mycost)
                                {
                                    model._unit_attach_amount = "无限制";
                                    model._dwgzsyed = "无限制";
                                }
                                else
                                {
                                    model._unit_attach_amount = System.Convert.ToString(number);
                                }
                            }
                        }
                        else if (de.Key.ToString() == "medi_code")
                            model._medi_code = de.Value == null ? "" : de.Value.ToString();
                        else if (de.Key.ToString() == "medi_name")
                            model._medi_name = de.Value == null ? "" : de.Value.ToString();
                        else if (de.Key.ToString() == "arch_mode")
                            model._arch_mode = de.Value == null ? "" : de.Value.ToString();
                        else if (de.Key.ToString() == "ratio")
                            model._ratio = de.Value == null ? "" : de.Value.ToString();
                        else if (de.Key.ToString() == "custom_type")
                            model._custom_type = (short?)de.Value;
                        else if (de.Key.ToString() == "name")
                            model._unit_name = de.Value == null ? "" : de.Value.ToString();
                        else if (de.Key.ToString() == "archives_no")
                            model._archives_no = de.Value == null ? "" : de.Value.ToString();
                        else if (de.Key.ToString() == "order_no")
                            model._order_no = de.Value == null ? "" : de.Value.ToString();
                        else if (de.Key.ToString() == "hotel_code")
                            model._hotel_code = de.Value == null ? "" : de.Value.ToString();
                        else if (de.Key.ToString() == "hotel_name")
                            model._hotel_name = de.Value == null ? "" : de.Value.ToString();
                        else if (de.Key.ToString() == "dwwjsze")
                            model._dwwjsze = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "wjsze")
                            model._wjsze = de.Value == null ? 0 : (decimal)de.Value;
                        else if (de.Key.ToString() == "classify_name")
                            model._classify_name = System.Convert.ToString(de.Value);
                    }

                    if (model._medi_attach_amount != null && !model._medi_attach_amount.Equals("不允许挂账") && !model._medi_attach_amount.Equals("无限制"))
                    {
                        // Remaining amount is the limit minus _wjsze, computed as a double and
                        // stored as text. For example, a limit of 5000 with 1200 unsettled gives
                        // "3800".
                        model._gzsyed = System.Convert.ToString(System.Convert.ToDouble(model._medi_attach_amount) - System.Convert.ToDouble(model._wjsze));
                    }
                    if (model._unit_attach_amount != null && !model._unit_attach_amount.Equals("不允许挂账") && !model._unit_attach_amount.Equals("无限制"))
                    {
                        // Same derivation for the unit: its limit minus _dwwjsze, stored in
                        // _dwgzsyed. A limit of 0 or -1 already got its label in the loop and
                        // skips this step.
                        model._dwgzsyed = System.Convert.ToString(System.Convert.ToDouble(model._unit_attach_amount) - System.Convert.ToDouble(model._dwwjsze));
                    }
                    // _qt is the sum of the zdy, wxin and ali amounts read above, and is computed
                    // after the loop because those three columns can arrive in any order.
                    model._qt = model._zdy + model._wxin + model._ali;
                    lstModel.Add(model);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return lstModel;
        }
        #endregion
        #endregion
    }

}
