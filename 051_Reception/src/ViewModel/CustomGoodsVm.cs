using System.Collections.ObjectModel;
using Common.ViewModelBase;
using Model;
using MELREVIO.Client.Services;
using System;
using MELREVIO.Server.Models.Depot;
using EventHandlerArgs = Common.Event.EventHandlerArgs;
using CustomShowMessage = Common.Event.CustomShowMessage;

namespace Reception.ViewModel
{
    public class CustomGoodsVm : BaseViewModel
    {

      /// <summary>
      /// Writes the custom fields straight onto the passed goods object, so the caller's instance
      /// changes too; a null MiniPrice gives price 0, and 12.345 becomes 12.34 because Math.Round
      /// rounds halves to even.
      /// </summary>
      public CustomGoodsVm(GoodsStoreClient selectgoods)
        {
            SelectGoods = selectgoods;
            SelectGoods.CustomMemo = "";
            SelectGoods.CustomNum = 1;
            SelectGoods.CustomPrice = Math.Round(Convert.ToDecimal(selectgoods.MiniPrice ?? 0), 2);
        }

      private GoodsStoreClient _selectGoods;
      public GoodsStoreClient SelectGoods
        {
            // Creates an empty goods object on first read when none was set.
            get { return _selectGoods ?? (_selectGoods = new GoodsStoreClient()); }
            set { _selectGoods = value;RaisePropertyChanged("SelectGoods"); }
        }
      private ObservableCollection<GoodsStoreClient> _storeList;
      public ObservableCollection<GoodsStoreClient> StoreList
    {
            get { return _storeList ?? (_storeList = new ObservableCollection<GoodsStoreClient>()); }
            set { _storeList = value;RaisePropertyChanged("StoreList"); }
        }

      private bool _bargaining;
      public bool Bargaining
      {
          get { return _bargaining; }
          set { _bargaining = value;RaisePropertyChanged("Bargaining"); }
      }

      /// <summary>
      /// Returns false only when the first stock row holds less than the requested quantity and its
      /// SaleByZero is 0; a null or empty result passes.
      /// </summary>
      public bool OkClick()
        {
            StoreList.Clear();
            StoreList = new ObservableCollection<GoodsStoreClient>();
            //用于查询商品库存
            TWGoodsStore query = new TWGoodsStore()
                {
                    GoodsCode = SelectGoods.GoodsCode,
                    MiniSale = 1,//只查询可销售商品
                    WarehouseCode = SelectGoods.Warehouse_Code
                };
            try
            {
                // Query errors reach the caller, since the catch rethrows them.
                StoreList = ServiceConnect.WareHouseConnect.QueryWGoodsStore(query);
                if (StoreList != null && StoreList.Count > 0)
                {
                    // A null CustomNum makes the comparison false, so it never blocks; for
                    // example, stock 3 against a quantity of 5 is short.
                    if (StoreList[0].GoodsStoreNum < SelectGoods.CustomNum && SelectGoods.CustomNum != null)//库存不够
                    {
                        // Only a SaleByZero of 0 refuses the shortage; any other value lets the
                        // sale through.
                        if (StoreList[0].SaleByZero == 0)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "库存不足!" });
                            return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return true;
        }
    }
}
