using MELREVIO.Shared.UserCommon;
using SmsManage.ViewModel;
using Xunit;

namespace Marketing.Tests
{
    /// <summary>012 短信管理：短信模板的条数（签名加正文，70 字一条，超出按 67 字一条）</summary>
    public class SmsTests
    {
        [Fact]
        public void TemplateMessageCount_SignPlusBodySplitAt70Then67()
        {
            StockUsers.SetStockUser(new StockUsersInfo { HotelCode = "H001" });
            using (new LocalHost(typeof(SmsHost), SmsHost.Endpoints))
            {
                var vm = new AddOrEditSmsTemplateVM();
                // 分类列表首项为"全部"并选中
                Assert.Equal("全部", vm.SelectedFirst.name);
                Assert.Equal(2, vm.FirstType.Count);

                int Count(int bodyLength)
                {
                    vm.SmsContent = new string('字', bodyLength);
                    vm.GetSmsNum();
                    return vm.NumMess;
                }

                // 签名“【酒店】”4 字
                Assert.Equal(1, Count(0));
                Assert.Equal(1, Count(66));
                Assert.Equal(2, Count(67));
                Assert.Equal(2, Count(130));
                Assert.Equal(3, Count(131));

                vm.SmsContent = null;
                vm.GetSmsNum();
                Assert.Equal(0, vm.NumMess);
            }
        }
    }
}
