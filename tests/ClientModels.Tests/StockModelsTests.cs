using System;
using System.Collections.Generic;
using StockModels.ModelSet;
using StockModels.PageSplit;
using Xunit;

namespace ClientModels.Tests
{
    /// <summary>StockModels：分页计算、库存单据行的长度校验与改动标记</summary>
    public class StockModelsTests
    {
        [Fact]
        public void PageUtil_GivesStartRowAndPageCount()
        {
            var page = new PageUtil(3);
            Assert.Equal(40, page.getStartRow());

            page.setTotalCount(45);
            Assert.Equal(45, page.TotalCount);
            Assert.Equal(3, page.PageCount);

            Assert.Equal(20, page.getStartRow(2));
            Assert.Equal(3, page.PageIndex);
        }

        [Fact]
        public void PageUtil_EdgeCases()
        {
            Assert.Equal(0, new PageUtil(0).getStartRow());
            Assert.Equal(0, new PageUtil(5).getStartRow(-1));

            var page = new PageUtil(1) { Pagesize = 10 };
            page.setTotalCount(40);
            Assert.Equal(4, page.PageCount);
            page.setTotalCount(0);
            Assert.Equal(0, page.PageCount);

            page.Pagesize = 0;
            Assert.Throws<DivideByZeroException>(() => page.setTotalCount(5));
        }

        [Fact]
        public void AdjustDetail_LengthLimitRejectsWithoutChangingAnything()
        {
            var line = new AdjustDetailModel();
            line.AdjustNo = new string('A', 32);
            Assert.True(line.IsChanged);

            var fresh = new AdjustDetailModel();
            var ex = Assert.Throws<ArgumentOutOfRangeException>(() => fresh.GoodsName = new string('x', 65));
            Assert.Contains("GoodsName", ex.Message);
            Assert.Null(fresh.GoodsName);
            Assert.False(fresh.IsChanged);

            fresh.GoodsName = null;
            Assert.False(fresh.IsChanged);
        }

        [Fact]
        public void AdjustDetail_ChangeFlagIsStickyAndDisplayFieldsDoNotSetIt()
        {
            var line = new AdjustDetailModel();
            line.MainUnitAmount = 12;
            line.MainUnitName = "箱";
            Assert.False(line.IsChanged);

            line.GoodsCode = "G1";
            line.GoodsCode = null;
            Assert.True(line.IsChanged);
            Assert.False(line.IsDeleted);

            var other = new AdjustDetailModel();
            other.MarkAsDeleted();
            Assert.True(other.IsDeleted);
            Assert.True(other.IsChanged);
        }

        [Fact]
        public void Warehouse_ChangeTracking()
        {
            var wh = new WarehouseModel();
            Assert.True(wh.IsCanChangedState);
            Assert.False(wh.IsChanged);

            wh.WarehouseManagers = new List<WarehouseManagerModel> { new WarehouseManagerModel { UserId = "u1", WarehouseCode = "W1" } };
            wh.IsCanChangedState = true;
            Assert.False(wh.IsChanged);

            wh.IsCanChangedState = false;
            wh.IsCanChangedState = true;
            Assert.True(wh.IsChanged);

            var tel = new WarehouseModel();
            tel.WarehouseTel = new string('1', 32);
            Assert.Throws<ArgumentOutOfRangeException>(() => tel.WarehouseTel = new string('1', 33));
            Assert.Equal(32, tel.WarehouseTel.Length);
        }
    }
}
