// 补写：首次提交缺少 Remark(标题, 入住视图模型, 客人) 构造，按调用方（CheckInNewVM.ExecHandReader：已选房后再读到身份证，
// 问“是否需要同步同住人信息”）写出：标题作窗口标题，保存时把读到的客人加为所选房间（未选则第一间）的同住人，
// 填进第一个空位，没有空位则追加。原窗口的具体做法无从得知。
using System.Linq;
using CheckIn.ViewModel;
using MELREVIO.Server.Models.User;

namespace CheckIn.ChildWindow
{
    public partial class Remark
    {
        /// <summary>
        /// Chains to the one-argument constructor with a fixed prompt, then replaces Header with
        /// the caller's title.
        /// </summary>
        public Remark(string title, CheckInNewVM vm, TUGuest guest)
            : this("是否需要同步同住人信息")
        {
            Header = title;
            // The guest is placed only when ReturnSelect is raised. If no room is selected and the
            // check-in list is empty, nothing changes.
            ReturnSelect += (s, e) =>
            {
                var checkIn = vm.SelectedCheckInItem ?? vm.CheckInList.FirstOrDefault();
                if (checkIn == null)
                {
                    return;
                }
                // IndexOf(null) finds the first empty companion slot. With [A, null, null] the
                // guest goes to index 1; with [A, B] it is appended as a third entry.
                int i = checkIn.Tutogethers.IndexOf(null);
                if (i >= 0)
                {
                    checkIn.Tutogethers[i] = guest;
                }
                else
                {
                    checkIn.Tutogethers.Add(guest);
                }
            };
        }
    }
}
