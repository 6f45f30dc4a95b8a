// 补写：首次提交缺少 AddGoodsViewModel，按调用方（ChildWindow/AddGoods.xaml.cs：两个构造、CommoditySetting.Commodity、isEdit、Save、Reset）写出。
// 下拉与商品字段由 041 的 CommoditySettingModel 给出；出库货品经本部分的 SelectGoodsView 选（SelectGoodsViewModel 的 State、SelectGoodsLists、
// WarehouseCode/WarehouseName）。保存前的校验按同部分 CommonImportViewModel 的导入规则（名称、营业点、类别、销售点、售价必填，同营业点不许重名，
// 有员工价则 IsEmployeePrice 为 1）；修改走 UpdateWCommodity，服务端对空值字段是否照写无从得知。
using System.Collections.ObjectModel;
using System.Windows.Input;
using Common;
using Common.Event;
using Common.ViewModelBase;
using DepotManagement.ChildWindow;
using MELREVIO.Client.Services;
using MELREVIO.Client.Services.DepotModels.CommoditySetting;
using MELREVIO.Server.Models.Depot;
using Microsoft.Practices.Prism.Commands;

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

        /// <summary>
        /// 修改前的名称与营业点，用于查重名
        /// </summary>
        string _oldName, _oldBusinessPointCode;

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
            Reset();
        }

        /// <summary>
        /// 修改或查看
        /// </summary>
        public AddGoodsViewModel(TWCommodity commodity)
        {
            isEdit = true;
            CommoditySetting = new CommoditySettingModel(commodity);
            _oldName = commodity.CommodityName;
            _oldBusinessPointCode = commodity.BusinessPointCode;
            //出库货品
            var goodsInfo = CommoditySetting.GoodsInfo;
            goodsInfo.GoodsCode = commodity.GoodsCode;
            goodsInfo.GoodsName = commodity.GoodsName;
            goodsInfo.OutWarehouseCode = commodity.OutWarehouseCode;
            goodsInfo.OutWarehouseName = commodity.WarehouseName;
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
            CommoditySetting = new CommoditySettingModel();
            _oldName = null;
            _oldBusinessPointCode = null;
        }

        /// <summary>
        /// 选择出库货品
        /// </summary>
        public ICommand SelectGoodsCommand
        {
            get { return new DelegateCommand(ExecSelectGoods); }
        }

        private void ExecSelectGoods()
        {
            var win = new SelectGoodsView();
            win.ShowDialog();
            var select = win._vm.SelectGoodsLists;
            if (win._vm.State != 1 || string.IsNullOrEmpty(select.GoodsCode))
            {
                return;
            }
            var goodsInfo = CommoditySetting.GoodsInfo;
            goodsInfo.GoodsCode = select.GoodsCode;
            goodsInfo.GoodsName = select.GoodsName;
            goodsInfo.OutWarehouseCode = win._vm.WarehouseCode;
            goodsInfo.OutWarehouseName = win._vm.WarehouseName;
            var unit = new GoodsUnitRela() { GoodsCode = select.GoodsCode, UnitCode = select.UnitCode, UnitName = select.UnitName };
            goodsInfo.GoodsUnitList = new ObservableCollection<GoodsUnitRela>() { unit };
            goodsInfo.SelectGoodsUnit = unit;
        }

        /// <summary>
        /// 保存，成功返回 true
        /// </summary>
        public bool Save()
        {
            var commodity = CommoditySetting.Commodity;
            string error = null;
            if (string.IsNullOrWhiteSpace(commodity.CommodityName))
            {
                error = "商品名称不能为空";
            }
            else if (string.IsNullOrEmpty(commodity.CategoryCode))
            {
                error = "请选择类别";
            }
            else if (string.IsNullOrEmpty(commodity.BusinessPointCode))
            {
                error = "请选择营业点";
            }
            else if (string.IsNullOrEmpty(commodity.SalePointCode))
            {
                error = "请选择销售点";
            }
            else if (commodity.SalePrice == null)
            {
                error = "销售价不能为空";
            }
            if (error != null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = error });
                return false;
            }
            commodity.CommodityName = commodity.CommodityName.Trim();
            //同营业点的商品不许重名（修改时名称与营业点都未变则不查）
            if (!isEdit || commodity.CommodityName != _oldName || commodity.BusinessPointCode != _oldBusinessPointCode)
            {
                if (ServiceConnect.WareHouseConnect.SearchWCommodityExsit(new TWCommodity() { CommodityName = commodity.CommodityName, BusinessPointCode = commodity.BusinessPointCode }) > 0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该商品已存在（不允许同营业点的商品重名）" });
                    return false;
                }
            }
            //出库货品
            var goodsInfo = CommoditySetting.GoodsInfo;
            commodity.GoodsCode = goodsInfo.GoodsCode;
            commodity.OutWarehouseCode = goodsInfo.OutWarehouseCode;
            if (goodsInfo.SelectGoodsUnit != null)
            {
                commodity.GoodsUnitCode = goodsInfo.SelectGoodsUnit.UnitCode;
                commodity.CommodityUnitName = goodsInfo.SelectGoodsUnit.UnitName;
            }
            commodity.IsEmployeePrice = commodity.EmployeePrice == null ? (short)0 : (short)1;

            bool result = isEdit
                ? ServiceConnect.WareHouseConnect.UpdateWCommodity(commodity)
                : ServiceConnect.WareHouseConnect.SaveWCommodity(commodity);
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = result ? Constants.SUCCESS : Constants.ERROR0 });
            if (result)
            {
                _oldName = commodity.CommodityName;
                _oldBusinessPointCode = commodity.BusinessPointCode;
            }
            return result;
        }
    }
}
