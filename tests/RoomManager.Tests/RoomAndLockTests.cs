/*
 * Drives RoomAndLockViewModel against the RoomManager test host and checks what reaches the host's
 * SavedRooms list and its Messages log. Each test sets the current user before it creates the host
 * and the view model. The import test builds a real .xls file with NPOI in the temp folder and
 * deletes it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model;
using NPOI.HSSF.UserModel;
using RoomManager.Bussiness;
using RoomManager.ViewModel;
using Xunit;

namespace RoomManager.Tests
{
    /// <summary>
    /// 房间|门锁维护的“保存门锁”：门锁各项照房间上的值送出，反开为 0 的仍存 0；Excel 导入房间时分机与外线各存其位
    /// </summary>
    public class RoomAndLockTests
    {
        [Fact]
        public void SaveLock_ReverseOpenOff_IsSavedOff()
        {
            Common.User.SetUser(new HUser { UserId = "U0", HotelCode = "H001", HHotels = new List<THHotel>() });
            using (var host = new LocalHost())
            {
                var vm = new RoomAndLockViewModel(new UnityContainer(), new RegionManager());

                // ReverseOpen is 0 rather than null; the test checks that this 0 is sent on and
                // not dropped or turned into null.
                vm.SaveLockHandle(new RoomModel { Room = new TRRoom { Id = 5, RoomNo = "201", DoorLockNum = "0201", ReverseOpen = 0 } });

                var saved = Assert.Single(RoomHost.SavedRooms);
                Assert.Equal((5L, "0201", (short?)0), (saved.Id.Value, saved.DoorLockNum, saved.ReverseOpen));
                Assert.Equal(new[] { "保存成功" }, host.Messages);
            }
        }

        [Fact]
        public void ImportRooms_KeepsExtensionAndOutsideLineApart()
        {
            Common.User.SetUser(new HUser { UserId = "U0", HotelCode = "H001", HHotels = new List<THHotel>() });
            // A GUID file name keeps runs from colliding; the finally block deletes the file even
            // when an assertion fails.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            var book = new HSSFWorkbook();
            var sheet = book.CreateSheet("房间");
            // The header has thirteen columns, but the data row fills only the first seven, so the
            // remaining flag cells do not exist in the sheet.
            var heads = new[] { "楼栋", "楼层", "房号", "房型", "电话分机", "电话外线", "朝向", "是否无烟房", "是否靠马路", "是否有窗", "是否发布", "是否西晒", "是否顶楼" };
            var cells = new[] { "一号楼", "二层", "201", "标准间", "8201", "66661201", "南" };
            var head = sheet.CreateRow(0);
            for (int i = 0; i < heads.Length; i++) head.CreateCell(i).SetCellValue(heads[i]);
            var row = sheet.CreateRow(1);
            for (int i = 0; i < cells.Length; i++) row.CreateCell(i).SetCellValue(cells[i]);
            using (var fs = File.Create(file)) book.Write(fs);
            try
            {
                using (new LocalHost())
                {
                    // The building and room type are registered with titles equal to the sheet's
                    // cells, so the import can look them up by name.
                    RoomHost.Buildings.Add(new TRBuilding { Code = "B1", Title = "一号楼", ParentCode = "0" });
                    RoomHost.RoomTypes.Add(new TRRoomType { RoomTypeCode = "RT1", RoomTypeTitle = "标准间" });
                    var vm = new RoomAndLockViewModel(new UnityContainer(), new RegionManager());

                    Assert.True(vm.ImportExcelToRoom(file));

                    var saved = Assert.Single(RoomHost.SavedRooms);
                    Assert.Equal(("8201", "66661201"), (saved.TelExt, saved.OutsideLine));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
