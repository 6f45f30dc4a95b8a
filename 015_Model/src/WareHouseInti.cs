/*
 * Plain notifying model pairing a goods name and an integer count with a warehouse code and a
 * nullable unit price. Each setter stores the value and raises the inherited RaisePropertyChanged
 * with the property's name.
 */
using System.Data.Entity;
using MELREVIO.Server.Models.Depot;
using System.Linq.Expressions;

namespace Model
{
    public class WareHouseInti : ModelsBase
    {
        #region 变量
        private string _goodName;
        /// <summary>
        /// GoodInt is an int, so fractional amounts cannot be held here.
        /// </summary>
        private int _goodInt;
        private string _wareCode;
        private decimal? _unitPrice;
        #endregion

        #region 构造函数
        public WareHouseInti()
        {
            // Writes the field rather than the property, so the price starts at 0 instead of null
            // and no notice is raised during construction.
            _unitPrice = 0;
        }

        #endregion

        #region 属性
        public string GoodName
        {
            get
            {
                return _goodName;
            }
            set
            {
                _goodName = value;
                RaisePropertyChanged("GoodName");
            }
        }
        public int GoodInt
        {
            get
            {
                return _goodInt;
            }
            set
            {
                _goodInt = value;
                RaisePropertyChanged("GoodInt");
            }
        }
        public string WareCode
        {
            get
            {
                return _wareCode;
            }
            set
            {
                _wareCode = value;
                RaisePropertyChanged("WareCode");
            }
        }
        public decimal? UnitPrice
        {
            get
            {
                return _unitPrice;
            }
            set
            {
                _unitPrice = value;
                RaisePropertyChanged("UnitPrice");
            }
        }
        #endregion
    }
}
