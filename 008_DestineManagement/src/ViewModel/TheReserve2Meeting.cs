/*
 * Plain mutable data holder pairing an order number string with a boolean meeting flag.
 */
namespace DestineManagement.ViewModel {
    public class TheReserve2Meeting {
        public TheReserve2Meeting() {
        }

        public bool IsMeeting { get; set; }
        public string OrderNo { get; set; }
    }
}
