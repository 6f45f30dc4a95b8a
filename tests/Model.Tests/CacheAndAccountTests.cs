using System.Collections.ObjectModel;
using Model.Common;
using Model.HotelModels;
using Xunit;

namespace Model.Tests
{
    /// <summary>015 Model 补写部分：缓存辅助类、挂账账户的预收款余额</summary>
    public class CacheAndAccountTests
    {
        [Fact]
        public void CacheHelper_KeepsTheFirstEntryOfAKey_StringKeyMeetsEnumKey_NullOrExpiredNotKept()
        {
            CacheHelper.Remove(casheEnum.RoomItemSize);
            Assert.False(CacheHelper.IsContains(casheEnum.RoomItemSize));

            CacheHelper.Add(casheEnum.RoomItemSize, "大房态", 480);
            Assert.True(CacheHelper.IsContains(casheEnum.RoomItemSize));
            Assert.Equal("大房态", CacheHelper.Get<string>(casheEnum.RoomItemSize));

            // 已有的键再 Add 不替换，调用方（053）先 Remove 再 Add
            CacheHelper.Add(casheEnum.RoomItemSize, "小房态", 480);
            Assert.Equal("大房态", CacheHelper.Get<string>(casheEnum.RoomItemSize));
            CacheHelper.Remove(casheEnum.RoomItemSize);
            CacheHelper.Add(casheEnum.RoomItemSize, "小房态", 480);
            Assert.Equal("小房态", CacheHelper.Get<string>(casheEnum.RoomItemSize));
            CacheHelper.Remove(casheEnum.RoomItemSize);

            CacheHelper.Remove(casheEnum.Commodity2);
            var list = new ObservableCollection<string> { "矿泉水" };
            // 019 CommodityCache 用 "Commodity" + 类型 作键
            CacheHelper.Add(string.Concat("Commodity", 2), list, 480);
            Assert.True(CacheHelper.IsContains(casheEnum.Commodity2));
            Assert.Same(list, CacheHelper.Get<ObservableCollection<string>>(casheEnum.Commodity2));
            CacheHelper.Remove(casheEnum.Commodity2);
            Assert.False(CacheHelper.IsContains("Commodity2"));

            CacheHelper.Remove(casheEnum.sites);
            CacheHelper.Add(casheEnum.sites, null, 480);
            Assert.False(CacheHelper.IsContains(casheEnum.sites));

            CacheHelper.Remove(casheEnum.link);
            CacheHelper.Add(casheEnum.link, "连锁", -1);
            Assert.False(CacheHelper.IsContains(casheEnum.link));
        }

        [Fact]
        public void UnitAccountModel_PrepaymentBalanceIsThePrepaidAmountsLessThoseUsedInSettlement()
        {
            var account = new UnitAccountModel
            {
                _yskxj = 500m,
                _yskyhk = 200m,
                _yskzp = 100m,
                _yskali = 30m,
                _yskwxin = 20m,
                _jsysk = 350m,
                // 其余付款方式不计入预收款余额
                _xj = 999m,
                _wxin = 5m,
            };
            Assert.Equal(500m, account._yskye);
        }
    }
}
