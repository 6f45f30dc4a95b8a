/*
 * Describes one dish line of a printed order as a data contract; it is the element type of
 * PrintOrderInfo.PrintDetailList, and every field, including quantity and money, is held as text.
 */
using System.Runtime.Serialization;

namespace ALMERO.QTDY.PrintModel
{
    [DataContract]
    public class PrintDishInfo
    {
        [DataMember]
        public string DishTypeCode { get; set; }

        [DataMember]
        public string DishTypeName { get; set; }

        [DataMember]
        public string DishCode { get; set; }

        [DataMember]
        public string DishName { get; set; }

        [DataMember]
        public string Number { get; set; }

        [DataMember]
        public string UnitCode { get; set; }

        [DataMember]
        public string UnitName { get; set; }

        [DataMember]
        public string Remark { get; set; }

        /// <summary>
        /// Stored as a string rather than a bool, so no set of allowed values is enforced here.
        /// </summary>
        [DataMember]
        public string IsWaiting { get; set; }

        [DataMember]
        public string Price { get; set; }

        [DataMember]
        public string TotalMoney { get; set; }

    }
}
