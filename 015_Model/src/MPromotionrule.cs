/*
 * Extends the TMPromotionrule entity with three display strings, a hotel name and an old and a new
 * type name, that sit beside the inherited fields. Each setter stores the value and then raises
 * the inherited RaisePropertyChanged with the property's own name.
 */
using System.Data.Entity;
using MELREVIO.Server.Models.Market;

namespace Model
{
    public class MPromotionrule : MELREVIO.Server.Models.Market.TMPromotionrule
    {
        #region 变量

        private string _HotelName;
        private string _type_name_old;
        private string _type_name_new;

        #endregion 变量

        #region 属性

        public string HotelName
        {
            get
            {
                return _HotelName;
            }
            set
            {
                _HotelName = value;

                this.RaisePropertyChanged("HotelName");
            }
        }
        /// <summary>
        /// TypeNameOld and TypeNameNew have separate fields; setting one never changes the other.
        /// </summary>
        public string TypeNameOld
        {
            get
            {
                return _type_name_old;
            }
            set
            {
                _type_name_old = value;

                this.RaisePropertyChanged("TypeNameOld");
            }
        }
        public string TypeNameNew
        {
            get
            {
                return _type_name_new;
            }
            set
            {
                _type_name_new = value;

                this.RaisePropertyChanged("TypeNameNew");
            }
        }
        #endregion 属性
    }
}
