/*
 * A call result holding an order number, a state, a description, a business code and a list of
 * objects. Each is a private field exposed through a get/set property.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.Common
{
    public class Result
    {
        private string orderNo;
        private string state;
        private string describe;
        private string businessCode;
        /// <summary>
        /// With no access modifier this field is private, and it is reached only through
        /// ListObject1. It starts null, so callers assign a list before adding items.
        /// </summary>
        List<object> ListObject;

        public string OrderNo
        {
            get { return orderNo; }
            set { orderNo = value; }
        }
        /// <summary>
        /// State is a free string, so the accepted values are not constrained here.
        /// </summary>
        public string State
        {
            get { return state; }
            set { state = value; }
        }
        public string Describe
        {
            get { return describe; }
            set { describe = value; }
        }
        public string BusinessCode
        {
            get { return businessCode; }
            set { businessCode = value; }
        }
        public List<object> ListObject1
        {
            get { return this.ListObject; }
            set { this.ListObject = value; }
        }
        
    }
}
