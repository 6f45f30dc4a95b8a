// 补写：首次提交缺少 UserConnect 的叫醒、记事本与房务员调用，按调用方（040 前台助手 ClockMainVM、ClockServerVM、
// NoteBookVM、AddNoteBookVM、PhoneMainVM、RoomManagerVM；052 OrderByCheckin* 报表的按房价标准查入住明细、BreakFastDayReport 的早餐领取统计）写出，
// 各自转给 022 已有的 IUClockService、IUNoteBookService、IUOrderService、IUOrderRelaService、IBreakFastService。
// 补写：GetArchivesIDByAccountCode(会员账号)，按调用方（003 CheckInNewVM 会员卡读卡，取第一项作档案号）写出：
// 022 无此契约，经已有的 IUMemberService.SearchUMember 按账号查会员，取其档案号（调用方按 int 取用，非数字的档案号略去）。
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.ServiceInvoke;
using Model.Common;

namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class UserConnect
    {
        #region 叫醒记录
        public static DataPage<TUClock> SelectClockRecord(TUClock clock, PageUtil pageUtil)
        {
            var pageData = CommonServiceInvoke.Invoke<IUClockService, Page<TUClock>>(client => client.SelectClockRecord(clock, pageUtil));
            // Copies the page's List into a new ObservableCollection for binding and carries the
            // service's paging state back as PageUtil; a null List would make the
            // ObservableCollection constructor throw ArgumentNullException.
            return new DataPage<TUClock> { List = new ObservableCollection<TUClock>(pageData.List), PageUtil = pageData.pageUtil };
        }

        /// <summary>
        /// Returns the service's bool as is; the record is not checked locally.
        /// </summary>
        public static bool SaveUClockRecord(TUClock clock)
        {
            return CommonServiceInvoke.Invoke<IUClockService, bool>(client => client.SaveUClockRecord(clock));
        }

        public static bool UpdateUClockRecord(TUClock clock)
        {
            return CommonServiceInvoke.Invoke<IUClockService, bool>(client => client.UpdateUClockRecord(clock));
        }
        #endregion

        #region 记事本
        /// <summary>
        /// This overload shares the name SelectClockRecord, but a TUNoteBook argument routes it to
        /// the note-book service's SelectNoteBook, not to the clock service.
        /// </summary>
        public static DataPage<TUNoteBook> SelectClockRecord(TUNoteBook noteBook, PageUtil pageUtil)
        {
            var pageData = CommonServiceInvoke.Invoke<IUNoteBookService, Page<TUNoteBook>>(client => client.SelectNoteBook(noteBook, pageUtil));
            // Wraps the result exactly as the clock query above does, with the same null-List
            // behaviour.
            return new DataPage<TUNoteBook> { List = new ObservableCollection<TUNoteBook>(pageData.List), PageUtil = pageData.pageUtil };
        }

        public static bool SaveUNoteBook(TUNoteBook noteBook)
        {
            return CommonServiceInvoke.Invoke<IUNoteBookService, bool>(client => client.SaveNoteBook(noteBook));
        }

        public static bool UpdateUNoteBook(TUNoteBook noteBook)
        {
            return CommonServiceInvoke.Invoke<IUNoteBookService, bool>(client => client.UpdateNoteBook(noteBook));
        }
        #endregion

        /// <summary>设置房务员</summary>
        public static void SetRoomManager(List<TUOrder> listorder)
        {
            // Uses the non-generic Invoke overload, so nothing comes back and the order list is
            // sent as given.
            CommonServiceInvoke.Invoke<IUOrderService>(client => client.SetRoomManager(listorder));
        }

        /// <summary>按房价标准查入住明细</summary>
        public static List<CheckInDetail> GetCheckInDetailByStandCode(DateTime? checkintime, DateTime? checkintime1, string standcode, string hotelcode)
        {
            // Both time bounds are nullable and are forwarded unchanged; how a null bound is
            // treated is up to the service.
            return CommonServiceInvoke.Invoke<IUOrderRelaService, List<CheckInDetail>>(client => client.GetCheckInDetailByStandCode(checkintime, checkintime1, standcode, hotelcode));
        }

        /// <summary>按会员账号取档案号</summary>
        public static List<int> GetArchivesIDByAccountCode(string accountCode)
        {
            // The query object sets only AccNo, so every other TUMember filter field keeps its
            // default value.
            var members = CommonServiceInvoke.Invoke<IUMemberService, List<TUMember>>(client => client.SearchUMember(new TUMember { AccNo = accountCode }));
            var ids = new List<int>();
            // A null reply is treated as an empty member list, so the method returns an empty list
            // instead of throwing.
            foreach (var member in members ?? new List<TUMember>())
            {
                int id;
                // Archive numbers that do not parse as Int32 are dropped: "105" adds 105, while
                // "A105", null or a value above 2147483647 adds nothing.
                if (int.TryParse(member.ArchivesNo, out id))
                {
                    ids.Add(id);
                }
            }
            // Members are kept in the service's order and duplicates are not removed, so two
            // members with archive number 105 give [105, 105].
            return ids;
        }

        /// <summary>早餐领取统计</summary>
        public static IList<MELREVIO.Server.NewModel.Hotel.BreakFastDayReport> SelectBreakFastDayReport(ReportInPutPar rip)
        {
            // Returns the service's report list unchanged, with no local conversion.
            return CommonServiceInvoke.Invoke<IBreakFastService, IList<MELREVIO.Server.NewModel.Hotel.BreakFastDayReport>>(client => client.SelectBreakFastDayReport(rip));
        }
    }
}
