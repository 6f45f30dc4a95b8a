/*
 * Wraps calls to remote member and order-relation services, each made through
 * CommonServiceInvoke.Invoke with a service contract and a lambda, and reshapes the results for
 * client display. Health records come back as typed objects and are annotated in place. Account
 * and check-in rows come back as Hashtable rows and are mapped key by key onto model objects. The
 * paged queries call the service, map the returned list, then copy the returned paging info onto a
 * new DataPage. Each try block rethrows any exception unchanged, so callers see service and
 * conversion failures directly.
 */
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.ServiceInvoke;
using Model;
using Model.Common;
using Model.HotelModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using ALMERO.SvcModel;
using CY.Contracts;
using Model.Member;
using Model.UserModels;

namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class UserConnect
    {
        /// <summary>
        /// Returns one page of member health records in which each record's HealthState and
        /// HealthRemark gain summary text built from its twelve condition flags.
        /// </summary>
        public static DataPage<MemberHealth> SearchMemberHealthPage(MemberHealth mh, PageUtil pageUtil)
        {
            DataPage<MemberHealth> page = new DataPage<MemberHealth>();
            try
            {
                // mh and pageUtil are passed through unchanged, so filtering and paging happen on
                // the service side.
                var pageData = CommonServiceInvoke.Invoke<IUMemberService, Page<MemberHealth>>(client => client.SearchMemberHealthPage(mh, pageUtil));

                // A null response returns null rather than an empty page, so callers must handle a
                // null return as well as an empty list.
                if (pageData == null)
                {
                    return null;
                }

                // Count() is the LINQ count, so this works for any enumerable List type. Items are
                // read by position and added to the result in service order.
                for (int i = 0; i < pageData.List.Count(); i++)
                {
                    var item = pageData.List[i];
                    // Each condition is tested separately, so one record can gain several entries.
                    // Only a flag equal to 1 counts; 0, 2 or any other value adds nothing.
                    if (item.LargeOperationState == 1)
                    {
                        // Text is appended to whatever HealthState already holds, and string
                        // concatenation treats null as empty. Example: with HealthState null and
                        // only the flags for conditions 2 and 5 set to 1, the result is the [2]
                        // label followed by the [5] label, each ending in a semicolon.
                        item.HealthState += "[1]大型手术;";
                        // A remark is added only when its flag is 1 and the remark has
                        // non-whitespace text, so HealthRemark can list fewer entries than
                        // HealthState. The shared bracketed number ties each remark to its label.
                        if (!string.IsNullOrWhiteSpace(item.LargeOperationRemark))
                        {
                            item.HealthRemark += "[1]" + item.LargeOperationRemark + ";";
                        }
                    }
                    if (item.GuominState == 1)
                    {
                        item.HealthState += "[2]过敏体;";
                        if (!string.IsNullOrWhiteSpace(item.GuominRemark))
                        {
                            item.HealthRemark += "[2]" + item.GuominRemark + ";";
                        }
                    }
                    if (item.HyperXueyaState == 1)
                    {
                        item.HealthState += "[3]高血压;";
                        if (!string.IsNullOrWhiteSpace(item.HyperXueyaRemark))
                        {
                            item.HealthRemark += "[3]" + item.HyperXueyaRemark + ";";
                        }
                    }
                    if (item.HyperXuetangState == 1)
                    {
                        item.HealthState += "[4]高血糖;";
                        if (!string.IsNullOrWhiteSpace(item.HyperXuetangRemark))
                        {
                            item.HealthRemark += "[4]" + item.HyperXuetangRemark + ";";
                        }
                    }
                    if (item.HyperXuezhiState == 1)
                    {
                        item.HealthState += "[5]高血脂;";
                        if (!string.IsNullOrWhiteSpace(item.HyperXuezhiRemark))
                        {
                            item.HealthRemark += "[5]" + item.HyperXuezhiRemark + ";";
                        }
                    }
                    if (item.GuanxinState == 1)
                    {
                        item.HealthState += "[6]冠心病;";
                        if (!string.IsNullOrWhiteSpace(item.GuanxinRemark))
                        {
                            item.HealthRemark += "[6]" + item.GuanxinRemark + ";";
                        }
                    }
                    if (item.HeartDiseaseState == 1)
                    {
                        item.HealthState += "[7]心脏病;";
                        if (!string.IsNullOrWhiteSpace(item.HeartDiseaseRemark))
                        {
                            item.HealthRemark += "[7]" + item.HeartDiseaseRemark + ";";
                        }
                    }
                    if (item.ChronicBronchitisState == 1)
                    {
                        item.HealthState += "[8]支气管炎;";
                        if (!string.IsNullOrWhiteSpace(item.ChronicBronchitisRemark))
                        {
                            item.HealthRemark += "[8]" + item.ChronicBronchitisRemark + ";";
                        }
                    }
                    if (item.DementiaState == 1)
                    {
                        item.HealthState += "[9]老年痴呆症;";
                        if (!string.IsNullOrWhiteSpace(item.DementiaRemark))
                        {
                            item.HealthRemark += "[9]" + item.DementiaRemark + ";";
                        }
                    }
                    if (item.DiabetesState == 1)
                    {
                        item.HealthState += "[10]糖尿病;";
                        if (!string.IsNullOrWhiteSpace(item.DiabetesRemark))
                        {
                            item.HealthRemark += "[10]" + item.DiabetesRemark + ";";
                        }
                    }
                    if (item.NaogengState == 1)
                    {
                        item.HealthState += "[11]脑梗塞;";
                        if (!string.IsNullOrWhiteSpace(item.NaogengRemark))
                        {
                            item.HealthRemark += "[11]" + item.NaogengRemark + ";";
                        }
                    }
                    // This last check uses number 12. Because the checks run from 1 to 12, the
                    // labels in HealthState always appear in ascending numeric order.
                    if (item.OtherState == 1)
                    {
                        item.HealthState += "[12]其他;";
                        if (!string.IsNullOrWhiteSpace(item.OtherRemark))
                        {
                            item.HealthRemark += "[12]" + item.OtherRemark + ";";
                        }
                    }
                    // The record from the service page is modified and added itself, not a copy.
                    page.List.Add(item);
                }
                // The paging details come from the service response, so totals reflect the
                // server-side query rather than this local list.
                page.PageUtil = pageData.pageUtil;
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace of the exception.
                throw;
            }
            return page;
        }

        /// <summary>
        /// 查询会员
        /// </summary>
        /// <param name="tuMember"></param>
        /// <returns></returns>
        public static ObservableCollection<TUMember> SearchUMember(TUMember tuMember)
        {
            ObservableCollection<TUMember> res = new ObservableCollection<TUMember>();

            // The service list is copied into an ObservableCollection element by element, which
            // keeps its order.
            var tt = CommonServiceInvoke.Invoke<IUMemberService, List<TUMember>>(client => client.SearchUMember(tuMember));

            foreach (var item in tt)
            {
                res.Add(item);
            }
            return res;
        }

        /// <summary>
        /// Fetches the other-account detail rows for an order relation. Each Hashtable row becomes
        /// one new Accounts object, in service order.
        /// </summary>
        public static ObservableCollection<Accounts> SearchOtherAccountDetail(TUOrderRela uOrderRela)
        {
            ObservableCollection<Accounts> list = new ObservableCollection<Accounts>();
            try
            {
                // ToList() runs inside the lambda, so the row list is materialized before Invoke
                // returns.
                var dictionaries = CommonServiceInvoke.Invoke<IUOrderRelaService, List<Hashtable>>(client => client.SearchUAccountOtherDeatil(uOrderRela).ToList());
                for (int i = 0; i < dictionaries.Count; i++)
                {
                    var info = new Accounts();
                    // Each entry is compared against every known key. Unknown keys are ignored,
                    // and a key missing from a row leaves that property at its default.
                    foreach (DictionaryEntry entry in dictionaries[i])
                    {
                        if (entry.Key.ToString() == "order_no")
                        {
                            // A null order number leaves No unset. By contrast, business_detail,
                            // name and business_type_name below turn null into an empty string.
                            if (entry.Value != null)
                            {
                                info.No = entry.Value.ToString();
                            }
                           
                        }
                        if (entry.Key.ToString() == "roomno")
                        {
                            if (entry.Value != null)
                            {
                                info.RoomNo = entry.Value.ToString();
                            }
                        }

                        if (entry.Key.ToString() == "consume_time")
                        {
                            // This is an unboxing cast. A null value yields null and a boxed
                            // DateTime yields that time. A value of any other type throws
                            // InvalidCastException, which the catch rethrows.
                            info.ConsumeTime = (DateTime?)entry.Value;
                        }
                        if (entry.Key.ToString() == "business_detail")
                        {
                            info.BusinessDetail = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        if (entry.Key.ToString() == "business_type")
                        {
                            if (entry.Value != null)
                            {
                                info.BusinessType = entry.Value.ToString(); 
                            }
                           
                        }
                        if (entry.Key.ToString() == "money")
                        {
                            // Convert.ToDecimal turns a null value into 0, so a missing amount
                            // reads as zero. A non-numeric value throws.
                            info.Money = Convert.ToDecimal(entry.Value);
                        }
                        if (entry.Key.ToString() == "name")
                        {
                            info.Name = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        if (entry.Key.ToString() == "business_type_name")
                        {
                            info.BusinessName = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        if (entry.Key.ToString() == "id")
                        {
                            // A null id maps to 0. Otherwise Convert.ToInt64 converts numeric or
                            // numeric-string values; for example, a boxed int 42 becomes 42L.
                            info.Id = entry.Value == null ? 0 : Convert.ToInt64(entry.Value);
                        }
                    }
                    list.Add(info);
                }
            }
            catch (Exception)
            {

                throw;
            }
            return list;
        }


        /// <summary>
        /// 查询账务单
        /// </summary>
        /// <returns></returns>
        public static DataPage<CheckinFeatModel> QueryCheckinFeatPage(TUOrderRela uOrderRela, PageUtil pageUtil)
        {
            DataPage<CheckinFeatModel> page = new DataPage<CheckinFeatModel>();
            try
            {
                // The service returns one page of untyped rows. The response's List and pageUtil
                // are both read below.
                var pageData = CommonServiceInvoke.Invoke<IUOrderRelaService, Page<Hashtable>>(client => client.QueryCheckinFeat(uOrderRela, pageUtil));
                // Rows are mapped by the QueryCheckinFeat overload that takes a row list, and its
                // collection replaces the page's list.
                page.List = QueryCheckinFeat(pageData.List.ToList());
                page.PageUtil = pageData.pageUtil;
            }
            catch (Exception)
            {

                throw;
            }
            return page;
        }

        /// <summary>
        /// 账务单数据组装
        /// </summary>
        /// <param name="dictionaries"></param>
        /// <returns></returns>
        public static ObservableCollection<CheckinFeatModel> QueryCheckinFeat(List<Hashtable> dictionaries)
        {
            // The result keeps the input row order, and an empty input list yields an empty
            // collection.
            ObservableCollection<CheckinFeatModel> list = new ObservableCollection<CheckinFeatModel>();
            try
            {
                for (int i = 0; i < dictionaries.Count; i++)
                {
                    var info = new CheckinFeatModel();

                    foreach (DictionaryEntry entry in dictionaries[i])
                    {
                        if (entry.Key.ToString() == "rela_code")
                        {
                            if (entry.Value != null)
                            {
                                // Like the other guarded fields, a null rela_code leaves the field
                                // at its default instead of an empty string.
                                info._rela_code = entry.Value.ToString();
                            }
                        }

                        if (entry.Key.ToString() == "no")
                        {
                            if (entry.Value != null)
                            {
                                info._order_no = entry.Value.ToString();
                            }
                        }
                        // in_state is stored as text; the room_no branch below compares it with
                        // the string "5".
                        if (entry.Key.ToString() == "in_state")
                        {
                            if (entry.Value != null)
                            {
                                info._in_state = entry.Value.ToString();
                            }
                        }
                        if (entry.Key.ToString() == "invoic_state")
                        {
                            if (entry.Value != null)
                            {
                                info._invoic_state = entry.Value.ToString();
                            }
                        }
                        if (entry.Key.ToString() == "main_mark")
                        {
                            info._main_mark = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        if (entry.Key.ToString() == "group_mark")
                        {
                            info._group_mark = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        if (entry.Key.ToString() == "related_order_no")
                        {
                            info._related_order_no = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        if (entry.Key.ToString() == "roomfee")
                        {
                            // roomfee, consume and price all use Convert.ToDecimal, so a null
                            // value becomes 0m.
                            info._roomfee = Convert.ToDecimal(entry.Value);
                        }
                        if (entry.Key.ToString() == "consume")
                        {
                            info._consume = Convert.ToDecimal(entry.Value);
                        }
                        if (entry.Key.ToString() == "nights")
                        {
                            // The nights value is stored in _jys as a float via Convert.ToSingle,
                            // and a null value becomes 0.
                            info._jys = Convert.ToSingle(entry.Value);
                        }
                        if (entry.Key.ToString() == "name")
                        {
                            // The row's name column fills the cashier field, while guestName fills
                            // the guest name.
                            info._cashier = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        if (entry.Key.ToString() == "guestName")
                        {
                            info._guest_name = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        if (entry.Key.ToString() == "room_no")
                        {
                            // The room number is written unless the value is null while _in_state
                            // already holds "5"; in that case _room_no keeps its default.
                            // _in_state is set only when its own entry is reached, so the outcome
                            // depends on whether in_state came earlier in the Hashtable
                            // enumeration. Otherwise a null value becomes an empty string.
                            if (entry.Value != null || info._in_state != "5")
                            {
                                info._room_no = entry.Value == null ? "" : entry.Value.ToString();
                            }
                        }
                        if (entry.Key.ToString() == "price")
                        {
                            info._price = Convert.ToDecimal(entry.Value);
                        }
                        if (entry.Key.ToString() == "check_in_time")
                        {
                            // The check-in, due checkout, checkout and team times all use the same
                            // unboxing cast, so each value must be null or a DateTime.
                            info._checkin_time = (DateTime?)entry.Value;
                        }
                        if (entry.Key.ToString() == "duecheckouttime")
                        {
                            info._due_outtime = (DateTime?)entry.Value;
                        }
                        if (entry.Key.ToString() == "out_time")
                        {
                            info._out_time = (DateTime?)entry.Value;
                        }
                        if (entry.Key.ToString() == "in_creater")
                        {
                            info._in_creater = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        if (entry.Key.ToString() == "room_type_title")
                        {
                            info._room_type = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        if (entry.Key.ToString() == "team_name")
                        {
                            info._team_name = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        if (entry.Key.ToString() == "team_in_time")
                        {
                            info._team_in_time = (DateTime?)entry.Value;
                        }
                        if (entry.Key.ToString() == "team_out_time")
                        {
                            info._team_out_time = (DateTime?)entry.Value;
                        }
                        
                    }
                    // Every row yields exactly one model, even when none of its keys matched.
                    list.Add(info);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return list;
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="uOrderRela"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<OrderRelaModel> QueryUOrderRelaPage(TUOrderRela uOrderRela, PageUtil pageUtil)
        {
            DataPage<OrderRelaModel> page = new DataPage<OrderRelaModel>();
            try
            {
                // This follows the same flow as QueryCheckinFeatPage. Here the rows come from the
                // service's QueryUOrderRela and are mapped by the QueryUOrderRela overload that
                // takes a row list.
                var pageData = CommonServiceInvoke.Invoke<IUOrderRelaService, Page<Hashtable>>(client => client.QueryUOrderRela(uOrderRela, pageUtil));
                page.List = QueryUOrderRela(pageData.List.ToList());
                // The paging info is copied only after mapping succeeds, so a conversion failure
                // leaves no partially filled page returned.
                page.PageUtil = pageData.pageUtil;
            }
            catch (Exception)
            {

                throw;
            }
            return page;
        }
    }
}
