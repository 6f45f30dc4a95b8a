/*
 * Opens the shift picker against the local host, which holds one handed-over shift, then checks
 * the single query it sent, the paging it asked for and the shift it lists.
 */
using System.Linq;
using Common;
using MELREVIO.Server.Models.Hotel;
using Reception.ViewModel;
using Xunit;

namespace Reception.Tests
{
    /// <summary>
    /// 选班次（交班账务查询打开的 SelectClass）：打开即按已交（Whether 1）取第一页班次，表里列出服务器回的班次
    /// </summary>
    public class SelectClassTests
    {
        [Fact]
        public void ShiftPickerListsTheHandedOverShifts()
        {
            using (new LocalHost())
            {
                ReceptionHost.Shifts.Add(new THShift { No = "B0021", Creator = "前台乙", Whether = 1 });
                var vm = new SelectClassVm();

                // These are read right after construction with no wait, so the test expects the
                // query to have been sent and the list filled before the constructor returns.
                var query = Assert.Single(ReceptionHost.ShiftQueries);
                Assert.Equal((short)1, query.Whether);
                Assert.Equal((Constants.PageIndex, Constants.Pagesize), (ReceptionHost.ShiftPages[0].PageIndex, ReceptionHost.ShiftPages[0].Pagesize));
                Assert.Equal("B0021", vm.ThShiftList.Single().No);
            }
        }
    }
}
