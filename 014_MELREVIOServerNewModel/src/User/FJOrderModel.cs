/*
 * Describes an order row with spending, invoice state, room price, room type, guest, room,
 * customer type, order number and departure time. It derives from BaseViewModel. Every setter
 * first stores the value in its private field, then passes the property's name as a string literal
 * to RaisePropertyChanged. Amounts and OutTime are non-nullable, so unset values read 0 and
 * DateTime.MinValue.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.User
{
    public class FJOrderModel : BaseViewModel
    {
        private decimal xiaofei;
        /// <summary>
        /// 消费
        /// </summary>
        public decimal XiaoFei
        {
            get { return xiaofei; }
            // The field is assigned before RaisePropertyChanged runs. Anything that reads XiaoFei
            // during that call sees the new value.
            set
            {
                xiaofei = value;
                // This string must match the property name exactly. If the property is renamed,
                // this literal must be renamed with it, or the stale name is passed.
                RaisePropertyChanged("XiaoFei");
            }
        }

        private string invoicstate;
        /// <summary>
        /// 开票状态
        /// </summary>
        public string InvoicState
        {
            get { 
                return invoicstate; 
                }
            // Setters do not compare the old and new values, so RaisePropertyChanged is called on
            // every assignment, even when the value is the same.
            set 
            {
                invoicstate = value;
                RaisePropertyChanged("InvoicState");
            }
        }

        /// <summary>
        /// Price and XiaoFei are independent. Neither one is computed from the other.
        /// </summary>
        private decimal price;
        /// <summary>
        /// 房价
        /// </summary>
        public decimal Price
        {
            get { return price; }
            set
            {
                price = value;
                RaisePropertyChanged("Price");
            }
        }

        private string standard_name;
        /// <summary>
        /// 房间类型
        /// </summary>
        public string StandardName
        {
            get { return standard_name; }
            set
            {
                standard_name = value;
                RaisePropertyChanged("StandardName");
            }
        }

        private string name;
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                RaisePropertyChanged("Name");
            }
        }

        private string roomno;
        /// <summary>
        /// 房号
        /// </summary>
        public string RoomNo
        {
            get { return roomno; }
            set
            {
                roomno = value;
                RaisePropertyChanged("RoomNo");
            }
        }

        private string market_type;
        /// <summary>
        /// 客户类型
        /// </summary>
        public string MarketType
        {
            get { return market_type; }
            set
            {
                market_type = value;
                RaisePropertyChanged("MarketType");
            }
        }

        private string order_no;
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo
        {
            get { return order_no; }
            set
            {
                order_no = value;
                RaisePropertyChanged("OrderNo");
            }
        }

        /// <summary>
        /// OutTime is not nullable, so an order with no departure time reads DateTime.MinValue.
        /// </summary>
        private DateTime out_time;
        /// <summary>
        /// 离店时间
        /// </summary>
        public DateTime OutTime
        {
            get { return out_time; }
            set
            {
                out_time = value;
                RaisePropertyChanged("OutTime");
            }
        }

    }

    
}
