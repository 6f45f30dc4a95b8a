/*
 * Backs the add/edit goods window. The constructor loads sale-size, unit, category and warehouse
 * lists from the hotel and warehouse services, and for an existing item it selects the entries
 * that match its codes. Save validates the title and resolves the category and unit by title,
 * creating either through the service when no match exists. It then builds the goods record plus
 * one stock-in detail per selected warehouse row and sends them in a single SaveWGoods_in call.
 * WareHouseIntiList is rebuilt whenever TwWarehouses is set, and on success the window is closed
 * through a Messenger message aimed at the AddProduct view.
 */
using System;
using System.Linq;
using System.Text;
using Common.Event;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Common.ViewModelBase;
using System.Collections.ObjectModel;
using Model;
using MELREVIO.Server.Models.Depot;
using Common.Utils;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;

namespace DepotManagement.ViewModels
{
    /// <summary>
    ///增加商品的ViewModel
    /// </summary>
    public class AddProductViewModel : BaseViewModel
    {
        /// <summary>
        /// 控制Grid是否可见
        /// </summary>
        Visibility _InitialVisibility;

        ///<summary> 
        ///手动输入的商品类别
        ///</summary>
        string _manualInputCate;

        ///<summary> 
        ///手动输入的单位
        ///</summary>
        string _manualInputUnit;

        ///<summary> 
        ///错误信息
        ///</summary>
        string _errorTip;

        ///<summary> 
        ///是否编辑状态
        ///</summary>
        bool _isEdit;

        ///<summary> 
        ///WGoods模型
        ///</summary>
        WGoods _wGoods;

        ///<summary> 
        ///仓库
        ///</summary>
        ObservableCollection<TWWarehouse> _twWarehouses;

        ///<summary> 
        ///存放选择仓库和数量的集合
        ///</summary>
        ObservableCollection<WareHouseInti> _wareHouseIntiList;

        ///<summary> 
        ///存放选择仓库和数量的集合
        ///</summary>
        ObservableCollection<WareHouseInti> _SelectedWareHouseIntiList = new ObservableCollection<WareHouseInti>();

        ///<summary> 
        ///单位列表
        ///</summary>
        ObservableCollection<TWGoodsUnit> _unitsList;
        
        ///<summary> 
        ///消耗尺寸列表
        ///</summary>
        ObservableCollection<THSettlement> _SaleSizeList;

        ///<summary> 
        ///选择的单位
        ///</summary>
        TWGoodsUnit _selectUnit;

        ///<summary> 
        ///商品分类集合
        ///</summary>
        ObservableCollection<WGoodsCategory> _categorieList;

        ///<summary> 
        ///消耗尺寸
        ///</summary>
        THSettlement _selectsalesize = new THSettlement();

        ///<summary> 
        ///商品分类
        ///</summary>
        WGoodsCategory _selectCategorie;

        ///<summary> 
        ///是否含有最低进价
        ///</summary>
        bool isMiniInPrice;

        /// <summary>
        /// wg.Id decides the mode: a null Id keeps the lazily created empty WGoods, otherwise wg
        /// itself becomes the edited model. WGoods must be settled before UnitsList, CategorieList
        /// and TwWarehouses are bound, because their selections and the warehouse filter read its
        /// codes.
        /// </summary>
        public AddProductViewModel(WGoods wg)
        {
            //根据父节点编码查询消耗尺寸
            this.SaleSizeList = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement()
            {
                ParentCode = "'YW-SR-XF'"
            });

            // A null Id means a new item: it takes the first sale size, so the service must return
            // at least one entry, and it gets Sale 1 and SaleByZero 0 on the model the WGoods
            // getter has just created.
            if (wg.Id == null) //判断当前选择的节点是修改还是添加
            {
                //添加
                this.SelectSaleSize = this.SaleSizeList[0];
                WGoods.Sale = 1;
                WGoods.SaleByZero = 0;
                this.IsMiniInPrice = false;
            }
            else
            {
                // Editing hides whatever is bound to InitialVisibility; in add mode the property
                // keeps the enum default, Visible.
                InitialVisibility = Visibility.Collapsed;
                //编辑状态
                this.WGoods = wg;
                // May be null if wg.SaleSize matches no code; Save then keeps the stored
                // sale size code.
                this.SelectSaleSize = SaleSizeList.FirstOrDefault(x => x.Code == wg.SaleSize);
                this.WGoods.Sale = wg.Sale;
                // The min-in-price switch starts on only when the item already has a MiniInPrice
                // value; Save drops that value whenever the switch is off.
                if (WGoods.MiniInPrice == null)
                {
                    this.IsMiniInPrice = false;
                }
                else
                {
                    this.IsMiniInPrice = true;
                }
            }

            //绑定商品单位
            this.UnitsList = ServiceConnect.WareHouseConnect.SearchWGoodsUnit(new TWGoodsUnit());
            // Selections are matched by code and stay null when no entry matches; Save then falls
            // back to the manual text fields.
            this.SelectUnit = UnitsList.FirstOrDefault(x => x.UnitCode == WGoods.UnitCode);

            //绑定商品分类
            this.CategorieList = ServiceConnect.WareHouseConnect.SearchWGoodsCategory(new TWGoodsCategory());
            this.SelectCategorie = CategorieList.FirstOrDefault(x => x.CateCode == WGoods.CateCode);
            //绑定仓库
            this.TwWarehouses = ServiceConnect.WareHouseConnect.SearchWWarehouse(new TWWarehouse(),"1");
            // True when the item has no goods code, whether it is new or is an edited item stored
            // without one.
            this.IsEdit = string.IsNullOrEmpty(WGoods.GoodsCode);
        }

        /// <summary> 
        ///设置显示配置列
        /// </summary>
        public Visibility InitialVisibility
        {
            get { return _InitialVisibility; }
            set { _InitialVisibility = value; RaisePropertyChanged("InitialVisibility"); }
        }
        /// <summary> 
        ///手动输入的商品类别
        /// </summary>
        public string ManualInputCate
        {
            get { return _manualInputCate; }
            set { _manualInputCate = value; RaisePropertyChanged("ManualInputCate"); }
        }
        /// <summary> 
        ///手动输入的商品单位
        ///</summary>
        public string ManualInputUnit
        {
            get { return _manualInputUnit; }
            set { _manualInputUnit = value; RaisePropertyChanged("ManualInputUnit"); }
        }
        /// <summary> 
        ///错误提示
        ///</summary>
        public string ErrorTip
        {
            get { return _errorTip; }
            set { _errorTip = value; RaisePropertyChanged("ErrorTip"); }
        }
        /// <summary> 
        ///控制修改时编号只读
        ///</summary>
        public bool IsEdit
        {
            get { return _isEdit; }
            set { _isEdit = value; RaisePropertyChanged("IsEdit"); }
        }
        /// <summary> 
        ///WGoods模型
        ///</summary>
        public WGoods WGoods
        {
            // Lazily creates an empty model, so WGoods is never null and the constructor can write
            // defaults before any item is assigned.
            get
            {
                if (_wGoods == null)
                { _wGoods = new WGoods(); }
                return _wGoods;
            }
            set { _wGoods = value; RaisePropertyChanged("WGoods"); }
        }
        /// <summary> 
        ///仓库
        ///</summary>
        public ObservableCollection<TWWarehouse> TwWarehouses
        {
            get
            {
                if (_twWarehouses == null)
                {
                    _twWarehouses = new ObservableCollection<TWWarehouse>();
                }
                return _twWarehouses;
            }
            // Rebuilds WareHouseIntiList in place from the new value; a null value reads back as
            // an empty list and so clears it. For an item that already has a goods code, each
            // warehouse costs one QueryWGoodsStore call. A warehouse is skipped when the item
            // already has a store record there, so only warehouses without a stock record for it
            // are offered.
            set
            {
                _twWarehouses = value;
                WareHouseIntiList.Clear();
                foreach (TWWarehouse tWWarehouse in TwWarehouses)
                {
                    WareHouseInti wareHouseInti = new WareHouseInti()
                    {
                        GoodName = tWWarehouse.WarehouseTitle,
                        WareCode = tWWarehouse.WarehouseCode
                    };
                    if (!string.IsNullOrWhiteSpace(WGoods.GoodsCode))
                    {
                        //如果货品库存清单存在则过滤资源
                        if (ServiceConnect.WareHouseConnect.QueryWGoodsStore(new TWGoodsStore()
                        {
                            GoodsCode = WGoods.GoodsCode,
                            WarehouseCode = tWWarehouse.WarehouseCode,
                            HotelCode = tWWarehouse.HotelCode
                        }).Count > 0) continue;
                    }
                    WareHouseIntiList.Add(wareHouseInti);
                }
            }
        }
        /// <summary> 
        ///存放选择仓库和数量的集合
        ///</summary>
        public ObservableCollection<WareHouseInti> WareHouseIntiList
        {
            get
            {
                if (_wareHouseIntiList == null)
                {
                    _wareHouseIntiList = new ObservableCollection<WareHouseInti>();
                }
                return _wareHouseIntiList;
            }
            set { _wareHouseIntiList = value; RaisePropertyChanged("WareHouseIntiList"); }
        }

        ///<summary> 
        ///存放选择仓库和数量的集合
        ///</summary>
        public ObservableCollection<WareHouseInti> SelectedWareHouseIntiList
        {
            // Rows placed here are the ones Save turns into stock-in details; the field
            // initialiser makes it start empty rather than null.
            get
            {
                return _SelectedWareHouseIntiList;
            }
            set { _SelectedWareHouseIntiList = value; RaisePropertyChanged("SelectedWareHouseIntiList"); }
        }
        /// <summary> 
        ///单位列表
        ///</summary>
        public ObservableCollection<TWGoodsUnit> UnitsList
        {
            get
            {
                if (_unitsList == null)
                {
                    _unitsList = new ObservableCollection<TWGoodsUnit>();
                }
                return _unitsList;
            }
            set { _unitsList = value; RaisePropertyChanged("UnitsList"); }
        }
        /// <summary> 
        ///选择的单位
        /// </summary>
        public TWGoodsUnit SelectUnit
        {
            get { return _selectUnit; }
            set { _selectUnit = value; RaisePropertyChanged("SelectUnit"); }
        }

        ///<summary> 
        ///消耗尺寸列表
        ///</summary>
        public ObservableCollection<THSettlement> SaleSizeList
        {
            get { if (_SaleSizeList == null) { _SaleSizeList = new ObservableCollection<THSettlement>(); }; return _SaleSizeList; }
            set { _SaleSizeList = value; RaisePropertyChanged("SaleSizeList"); }
        }

        ///<summary> 
        ///选择的消耗尺寸
        ///</summary>
        public THSettlement SelectSaleSize
        {
            get { return _selectsalesize; }
            set { _selectsalesize = value; RaisePropertyChanged("SelectSaleSize"); }
        }
        /// <summary> 
        ///商品分类集合
        /// </summary>
        public ObservableCollection<WGoodsCategory> CategorieList
        {
            get
            {
                if (_categorieList == null)
                {
                    _categorieList = new ObservableCollection<WGoodsCategory>();
                }
                return _categorieList;
            }
            set { _categorieList = value; RaisePropertyChanged("CategorieList"); }
        }
        /// <summary> 
        ///选择的商品分类
        ///</summary>
        public WGoodsCategory SelectCategorie
        {
            get { return _selectCategorie; }
            set { _selectCategorie = value; RaisePropertyChanged("SelectCategorie"); }
        }

        /// <summary>
        /// 最低进价关闭选项
        /// </summary>
        public bool IsMiniInPrice
        {
            get { return isMiniInPrice; }
            set
            {
                isMiniInPrice = value;
                RaisePropertyChanged("IsMiniInPrice");

            }
        }

        /// <summary> 
        ///执行点击保存按钮
        /// </summary>
        private void ExecSave()
        {
            Save();
        }

        private bool CanExecsave()
        {
            return true;
        }

        /// <summary>
        /// 保存命令
        /// </summary>
        public DelegateCommand SaveCommand
        {
            get
            {
                // A new command is built on every read, and because CanExecsave returns true, the
                // button is never disabled by it.
                return new DelegateCommand(ExecSave, CanExecsave);
            }
        }

        /// <summary>
        /// 判断字符串是否为空
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static bool IsStringMissing(string value)
        {
            // True for null, empty or whitespace-only text; used for the goods title.
            return string.IsNullOrEmpty(value) || value.Trim() == string.Empty;
        }

        /// <summary>
        /// 关闭窗口命令
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                return new DelegateCommand(close);
            }
        }
        /// <summary>
        /// 发送关闭窗口消息
        /// </summary>
        public void close()
        {
            // The second type argument limits delivery to recipients of type AddProduct, which
            // receive the "Close" string.
            Messenger.Default.Send<string, DepotManagement.ChildWindow.AddProduct>("Close");
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            //判断当前输入商品名称是否为空
            if (IsStringMissing(WGoods.GoodsTitle))
            {
                // Every failure path sets WGoods.Status to false and returns false. Validation
                // failures also set ErrorTip, while a "0" reply when creating a category or unit
                // leaves ErrorTip as it was.
                ErrorTip = "货品名称不能为空！";
                WGoods.Status = false;
                return false;
            }

            // One converter serves both the new category's FirstLetter and the goods Spell field.
            GetPingyin gp = new GetPingyin();
            //如果选择类别，则类别编码为选择的值
            TWGoodsCategory cat = new TWGoodsCategory();
            // A selected category counts only if it has a non-empty title; otherwise manual input
            // is required, so selecting nothing and typing nothing stops the save.
            if (SelectCategorie == null || String.IsNullOrEmpty(SelectCategorie.CateTitle))
            {
                //如果手动输入为空则提交错误信息
                if (string.IsNullOrWhiteSpace(ManualInputCate))
                {
                    ErrorTip = "分类不能为空！";
                    WGoods.Status = false;
                    return false;
                }
                else
                {
                    //如果手动输入不为空则默认类别编码为手动输入的值
                    cat.CateTitle = ManualInputCate;
                }
            }
            else
            {
                cat.CateTitle = SelectCategorie.CateTitle;
            }

            // The category is looked up by title alone, so typing the title of an existing
            // category reuses its code instead of creating a second one.
            TWGoodsCategory[] catresult = ServiceConnect.WareHouseConnect.SearchWGoodsCategory1(cat);

            if (catresult.Length == 0)
            {
                // With no match, a new root category (ParentCateCode "0") is created with a WFL
                // serial code and its converted title; a "0" reply aborts the save.
                string firstletter = gp.Convert(cat.CateTitle, false);
                cat.CateCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.WFL);
                cat.FirstLetter = firstletter;
                cat.ParentCateCode = "0";

                if (ServiceConnect.WareHouseConnect.UpdateorAddWGoodsCategory(cat) == "0")
                {
                    WGoods.Status = false;
                    return false;
                }
            }
            else
            {
                // Several matches can come back; the first one's code is used.
                TWGoodsCategory firsitem = catresult.FirstOrDefault();
                cat.CateCode = firsitem.CateCode;
            }
            // The title used below depends only on whether a unit object is selected: the manual
            // text is taken when SelectUnit is null, otherwise SelectUnit.UnitTitle.
            if (SelectUnit == null || string.IsNullOrEmpty(SelectUnit.UnitTitle))
            {
                //如果手动输入为空则提交错误信息
                if (string.IsNullOrWhiteSpace(ManualInputUnit))
                {
                    ErrorTip = "单位不能为空！";
                    WGoods.Status = false;
                    return false;
                }
            }
            TWGoodsUnit goodsunit = new TWGoodsUnit()
            {
                UnitTitle = SelectUnit == null ? ManualInputUnit : SelectUnit.UnitTitle
            };
            ObservableCollection<TWGoodsUnit> unitresult = ServiceConnect.WareHouseConnect.SearchWGoodsUnit(goodsunit);
            // Units follow the category pattern: with no title match, a unit is created with a WDW
            // serial code and a "0" reply aborts; when matches exist, the first code is reused.
            if (unitresult.Count <= 0)
            {
                //如果选择的单位不存在
                goodsunit.UnitCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.WDW);
                if (ServiceConnect.WareHouseConnect.UpdateorAddWGoodsUnit(goodsunit) == "0")
                {
                    WGoods.Status = false;
                    return false;
                }
            }
            else
            {
                TWGoodsUnit firsunit = unitresult.FirstOrDefault();
                goodsunit.UnitCode = firsunit.UnitCode;
            }

            // Spell is recomputed on every save, so it follows title edits.
            string spell = gp.Convert(WGoods.GoodsTitle, false);
            // A null GoodsCode gets a new WHP serial number here. Stop is sent as 1, MiniSale
            // copies Sale, and SaleSize comes from the selected sale size or, if none is selected,
            // from the code already on WGoods.
            TWGoods goodsEntry = new TWGoods()
            {
                Id = WGoods.Id,
                GoodsCode = WGoods.GoodsCode == null ? ServiceConnect.WareHouseConnect.GetSerialNo(Constants.WHP) : WGoods.GoodsCode,
                Barcode = WGoods.Barcode,
                GoodsTitle = WGoods.GoodsTitle,
                Spell = spell,
                MiniSale = WGoods.Sale,
                CateCode = cat.CateCode,
                UnitCode = goodsunit.UnitCode,
                Minimum = WGoods.Minimum,
                Maximum = WGoods.Maximum,
                MiniPrice = WGoods.MiniPrice,
                MiniInPrice = WGoods.MiniInPrice,
                MiniPriceConsult = WGoods.MiniPriceConsult,
                Remark = WGoods.Remark,
                Sale = WGoods.Sale,
                Stop = 1,
                SaleSize = SelectSaleSize == null ? WGoods.SaleSize : SelectSaleSize.Code,
                SaleByZero = WGoods.SaleByZero
            };
            // With the switch off, any MiniInPrice typed earlier is dropped before sending.
            if (IsMiniInPrice == false)
            {
                goodsEntry.MiniInPrice = null;
            }
            //仓库清单
            TWGoodsIn goodsIn = new TWGoodsIn();

            // Running total of opening stock cost. Lifted nullable arithmetic means one row with a
            // null quantity or price turns the total to null for the rest of the loop. goodsIn
            // goes out as a new, empty object.
            decimal? inPriceHeji = 0;
            // One detail per selected warehouse row; with no rows an empty list is sent.
            TWGoodsInDetail[] tWGoodsInDetails = new TWGoodsInDetail[SelectedWareHouseIntiList.Count];
            for (int i = 0; i < SelectedWareHouseIntiList.Count; i++)
            {
                // Both branches yield the code in goodsEntry, so details for a new item carry its
                // freshly generated code.
                TWGoodsInDetail tWGoodsInDetail = new TWGoodsInDetail()
                {
                    GoodsCode = WGoods.GoodsCode == null ? goodsEntry.GoodsCode : WGoods.GoodsCode,
                    GoodsNum = (double?)SelectedWareHouseIntiList[i].GoodInt,
                    WarehouseCode = SelectedWareHouseIntiList[i].WareCode
                };
                tWGoodsInDetails[i] = tWGoodsInDetail;
                tWGoodsInDetail.InPrice = SelectedWareHouseIntiList[i].UnitPrice;

                //累加商品进价
                decimal? saleNum = SelectedWareHouseIntiList[i].GoodInt;
                // Example: rows of 3 at 5.00 and 4 at 2.50 add 15.00 and 10.00, so the account
                // Price is 25.00.
                inPriceHeji += saleNum * SelectedWareHouseIntiList[i].UnitPrice;
            }
            //商品台账
            TWUnitAccount unitAccout = new TWUnitAccount()
            {
                Price = inPriceHeji
            };
            //保存商品信息
            string result = ServiceConnect.WareHouseConnect.SaveWGoods_in(goodsEntry, goodsIn, tWGoodsInDetails.ToList(), unitAccout);
            // "1" means success: Status is set true, ErrorTip is cleared, a success message is
            // shown and the window closes. "0" and "2" set Status false with a message, and any
            // other reply leaves Status as it was, which is then returned.
            if (result == "1")
            {
                WGoods.Status = true;
                ErrorTip = "";
                EventHandlerArgs args = new EventHandlerArgs();
                args.Message = Constants.SUCCESS;
                CustomShowMessage.ShowMessage(null, args);
                Messenger.Default.Send<string, DepotManagement.ChildWindow.AddProduct>("Close");
            }
            else if (result == "0")
            {
                WGoods.Status = false;
                ErrorTip = "!保存失败";

            }
            else if (result == "2")
            {
                //商品编号已存在
                WGoods.Status = false;
                ErrorTip = "!商品已存在";
            }
            return WGoods.Status;
        }

    }
}
