// 补写：首次提交缺少 AddGoodsViewModel，按调用方（ChildWindow/AddGoods.xaml.cs：两个构造、CommoditySetting.Commodity、isEdit、Save、Reset）写出。
// 下拉与商品字段由 041 的 CommoditySettingModel 给出；保存前的检查在窗体（ValidationFunc.Validation(bg)），此处不另查；新增走 SaveWCommodity，
// 修改走 UpdateWCommodity，服务端对空值字段是否照写无从得知。出库货品只显示商品原有的，首次提交里没有哪行代码从商品窗体选货品。
using System.Collections.ObjectModel;
using Common;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Client.Services.DepotModels.CommoditySetting;
using MELREVIO.Server.Models.Depot;

namespace DepotManagement.ViewModels
{
    /// <summary>
    /// 新增、修改、查看商品
    /// </summary>
    public class AddGoodsViewModel : BaseViewModel
    {
        /// <summary>
        /// true 为修改，false 为新增
        /// </summary>
        public bool isEdit = false;

        CommoditySettingModel _CommoditySetting;

        /// <summary>
        /// 商品及其下拉
        /// </summary>
        public CommoditySettingModel CommoditySetting
        {
            get { return _CommoditySetting; }
            set
            {
                _CommoditySetting = value;
                this.RaisePropertyChanged("CommoditySetting");
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        public AddGoodsViewModel()
        {
            // A fresh CommoditySettingModel with isEdit false, so Save adds a new commodity.
            Reset();
        }

        /// <summary>
        /// 修改或查看
        /// </summary>
        public AddGoodsViewModel(TWCommodity commodity)
        {
            // Setting isEdit here is what makes Save call UpdateWCommodity for an existing
            // commodity.
            isEdit = true;
            CommoditySetting = new CommoditySettingModel(commodity);
            //出库货品
            var goodsInfo = CommoditySetting.GoodsInfo;
            // The outbound goods fields are copied from the commodity into GoodsInfo so the form
            // shows them. OutWarehouseName comes from the commodity's WarehouseName.
            goodsInfo.GoodsCode = commodity.GoodsCode;
            goodsInfo.GoodsName = commodity.GoodsName;
            goodsInfo.OutWarehouseCode = commodity.OutWarehouseCode;
            goodsInfo.OutWarehouseName = commodity.WarehouseName;
            // With a unit code, the unit list holds only the commodity's own unit, and that unit
            // is selected. Without one, the list stays as CommoditySettingModel built it.
            if (!string.IsNullOrEmpty(commodity.GoodsUnitCode))
            {
                var unit = new GoodsUnitRela() { GoodsCode = commodity.GoodsCode, UnitCode = commodity.GoodsUnitCode, UnitName = commodity.CommodityUnitName };
                goodsInfo.GoodsUnitList = new ObservableCollection<GoodsUnitRela>() { unit };
                goodsInfo.SelectGoodsUnit = unit;
            }
        }

        /// <summary>
        /// 清空为新增
        /// </summary>
        public void Reset()
        {
            // Only the model is replaced; isEdit keeps its current value.
            CommoditySetting = new CommoditySettingModel();
        }

        /// <summary>
        /// 保存，成功返回 true
        /// </summary>
        public bool Save()
        {
            // GoodsInfo is written back onto Commodity before the service call, because the form
            // edits the outbound goods through GoodsInfo.
            var commodity = CommoditySetting.Commodity;
            //出库货品
            var goodsInfo = CommoditySetting.GoodsInfo;
            commodity.GoodsCode = goodsInfo.GoodsCode;
            commodity.OutWarehouseCode = goodsInfo.OutWarehouseCode;
            // The unit code and name are copied only when a unit is selected; with none selected,
            // the commodity keeps its earlier unit values.
            if (goodsInfo.SelectGoodsUnit != null)
            {
                commodity.GoodsUnitCode = goodsInfo.SelectGoodsUnit.UnitCode;
                commodity.CommodityUnitName = goodsInfo.SelectGoodsUnit.UnitName;
            }
            // Example: a null EmployeePrice gives IsEmployeePrice 0. Any value, including 0, gives
            // 1.
            commodity.IsEmployeePrice = commodity.EmployeePrice == null ? (short)0 : (short)1;

            // isEdit picks UpdateWCommodity or SaveWCommodity. A message is shown either way, and
            // the result is returned for the window to act on.
            bool result = isEdit
                ? ServiceConnect.WareHouseConnect.UpdateWCommodity(commodity)
                : ServiceConnect.WareHouseConnect.SaveWCommodity(commodity);
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = result ? Constants.SUCCESS : Constants.ERROR0 });
            return result;
        }
    }
}
