/*
 * Loads the in-stock detail lines for one PayablesItem through StockConnect, once, at
 * construction, and exposes them as GoodsList for binding.
 */
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using ALMERO.StockManage.ServiceConnect;

namespace ALMERO.StockManage.ViewModel
{
   public  class InStockDetailsVM : BaseViewModel
    {
        private PayablesItem _payablesItem;
        public InStockDetailsVM(PayablesItem payablesItem)
        {
            _payablesItem = payablesItem;
            Init();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        void Init()
        {
            // Runs only from the constructor, so the list is never reloaded later; assigning
            // GoodsList raises change notification, but edits inside the plain List do not.
            GoodsList = StockConnect.SearchInStockDetailsForList(_payablesItem);
        }

        private List<InStockDetailsModel> _goodsList;
        public List<InStockDetailsModel> GoodsList
        {
            get { return _goodsList; }
            set
            {
                _goodsList = value; RaisePropertyChanged("GoodsList");
            }
        }
    }
}
