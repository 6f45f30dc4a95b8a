/*
 * Tests the add and edit warehouse view model. Save and Edit send its model to the host's add or
 * edit call and return the host's reply string unchanged. The tests read the recorded model back
 * and check the entered fields, the kept managers, and the user details taken from Session.SignIn.
 */
using System.Linq;
using ALMERO.StockManage.ViewModel;
using StockModels.ModelSet;
using Xunit;

namespace StockManage.Tests
{
    /// <summary>
    /// 仓库管理（WarehouseView 的添加、编辑 → AddWarehouse 窗口 → AddWarehouseVM.Save / Edit → IWWarehouseService）
    /// </summary>
    public class WarehouseTests
    {
        /// <summary>新增：填的名称（去空格）、电话、地址、备注与选的库管员连同登录用户的酒店、营业点送到服务端，答复原样交回窗口</summary>
        [Fact]
        public void AddSendsTheEnteredWarehouseAndKeepers()
        {
            using (new LocalHost())
            {
                Session.SignIn();
                // WarehouseView.Add_Click 以 WarehouseState 1 开新增窗口
                var vm = new AddWarehouseVM(new WarehouseModel { WarehouseState = 1 }, false);
                // The padded name checks trimming: " 冷库 " must arrive as "冷库".
                vm.WarehouseModel.WarehouseName = " 冷库 ";
                vm.WarehouseModel.WarehouseTel = "0571-1234567";
                vm.WarehouseModel.WarehouseAddress = "一楼";
                vm.WarehouseModel.Remark = "肉类";
                // 选择管理员窗口确定后的库管员
                vm.WareHouseManagerList.Add(new WarehouseManagerModel { UserId = "A01", UserName = "张三" });
                vm.WareHouseManagerList.Add(new WarehouseManagerModel { UserId = "A02", UserName = "李四" });

                // LocalHost resets the reply to "成功", and it comes back unchanged.
                Assert.Equal("成功", vm.Save());

                var sent = Assert.Single(StockHost.Added);
                Assert.Equal("冷库", sent.WarehouseName);
                Assert.Equal("0571-1234567", sent.WarehouseTel);
                Assert.Equal("一楼", sent.WarehouseAddress);
                Assert.Equal("肉类", sent.Remark);
                Assert.Equal((short)1, sent.WarehouseState);
                // Manager names are joined with a comma in list order, and each manager is also
                // sent in WarehouseManagers.
                Assert.Equal("张三,李四", sent.ResponsibleBy);
                Assert.Equal(new[] { "A01", "A02" }, sent.WarehouseManagers.Select(x => x.UserId));
                // The creator, hotel, site and business source come from the signed-in user, not
                // from the form.
                Assert.Equal("U01", sent.Creater);
                Assert.Equal("H01", sent.HotelCode);
                Assert.Equal("S01", sent.SiteCode);
                Assert.Equal((short)2, sent.BusinessSource);
            }
        }

        /// <summary>编辑：按仓库编码载入库管员，删掉的一位不再送出；按 Id 与编码改，记下修改人；服务端的提示（非“成功”）原样交回</summary>
        [Fact]
        public void EditLoadsKeepersAndSendsWhatIsLeft()
        {
            using (new LocalHost())
            {
                Session.SignIn();
                StockHost.Managers.Add(new WarehouseManagerModel { WarehouseCode = "W7", UserId = "A01", UserName = "张三" });
                StockHost.Managers.Add(new WarehouseManagerModel { WarehouseCode = "W7", UserId = "A02", UserName = "李四" });
                StockHost.Managers.Add(new WarehouseManagerModel { WarehouseCode = "W8", UserId = "A03", UserName = "赵六" });
                // A non-success reply must be passed back as it is.
                StockHost.Reply = "仓库名称已存在";

                // Edit mode queries managers once, by warehouse code, while it is built. The host
                // filters out the W8 manager.
                var vm = new AddWarehouseVM(new WarehouseModel { Id = 7, WarehouseCode = "W7", WarehouseName = "冷库", WarehouseState = 1 }, true);
                Assert.Equal("W7", Assert.Single(StockHost.ManagerQueries).WarehouseCode);
                Assert.Equal(new[] { "张三", "李四" }, vm.WareHouseManagerList.Select(x => x.UserName));

                // 库管员表格行上的删除
                vm.DeleteUserCommand.Execute(vm.WareHouseManagerList[0]);
                vm.WarehouseModel.WarehouseName = "干货库";

                Assert.Equal("仓库名称已存在", vm.Edit());

                var sent = Assert.Single(StockHost.Edited);
                Assert.Equal(7, sent.Id);
                Assert.Equal("W7", sent.WarehouseCode);
                Assert.Equal("干货库", sent.WarehouseName);
                Assert.Equal("李四", sent.ResponsibleBy);
                Assert.Equal("A02", Assert.Single(sent.WarehouseManagers).UserId);
                Assert.Equal("U01", sent.Modifier);
                // An edit must never go through the add call.
                Assert.Empty(StockHost.Added);
            }
        }
    }
}
