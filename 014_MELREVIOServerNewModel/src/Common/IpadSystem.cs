/*
 * A configuration record holding a type name, an on/off flag, an address, a hotel code and a port,
 * each exposed through a plain get/set property.
 */
namespace MELREVIO.Server.NewModel.Common
{
    public class IpadSystem
    {
        private string typeName;
        private bool isOpen;
        private string address;
        private string hotelcode;
        private string port;

        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }
        public bool IsOpen
        {
            get { return isOpen; }
            set { isOpen = value; }
        }
        public string Address
        {
            get { return address; }
            set { address = value; }
        }
        public string HotelCode
        {
            get { return hotelcode; }
            set { hotelcode = value; }
        }
        /// <summary>
        /// Port is stored as a string, so any numeric parsing falls to the caller.
        /// </summary>
        public string Port
        {
            get { return port; }
            set { port = value; }
        }
    }
}
