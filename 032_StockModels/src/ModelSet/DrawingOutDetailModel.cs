/*
 * Adds a main-unit amount, a main-unit name and a total money value to a goods detail row. Each
 * setter stores the value and raises a change notification with the property name, with no change
 * tracking or validation.
 */
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    public class DrawingOutDetailModel : GoodsDetailBaseModel
    {
        /// <summary>
        /// This field is non-nullable, so a new row reads 0 for MainUnitAmount, while TotalMoney
        /// starts as null.
        /// </summary>
        private int _main_unit_amount;
        /// <summary>
        /// 主单位换算数量
        /// </summary>
        public int MainUnitAmount
        {
            get { return _main_unit_amount; }
            set { _main_unit_amount = value; RaisePropertyChanged("MainUnitAmount"); }
        }
        private string _main_unit_name;
        /// <summary>
        /// 主单位名称
        /// </summary>
        public string MainUnitName
        {
            get { return _main_unit_name; }
            set { _main_unit_name = value; RaisePropertyChanged("MainUnitName"); }
        }
        private long? _total_momey;
        /// <summary>
        /// 总金额
        /// </summary>
        public long? TotalMoney
        {
            get { return _total_momey; }
            set { _total_momey = value; RaisePropertyChanged("TotalMoney"); }
        }
    }
}
