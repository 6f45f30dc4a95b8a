/*
 * A configuration record holding a type name, an on/off flag, an address, a hotel code and a port,
 * together with chain, group and key strings. Each value is a private field behind a plain get/set
 * property.
 */
namespace MELREVIO.Server.NewModel.Common
{
    public class ItvSystem
    {
        private string typeName;
        private bool isOpen;
        private string address;
        private string hotelcode;
        private string port;
        /// <summary>
        /// ChainID and GroupID are exposed under capitalised names, although their fields use
        /// lowercase.
        /// </summary>
        private string chainid;
        private string groupid;
        private string key;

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
        /// Port is a string, so it must be parsed before numeric use.
        /// </summary>
        public string Port
        {
            get { return port; }
            set { port = value; }
        }
        public string ChainID
        {
            get { return chainid; }
            set { chainid = value; }
        }
        public string GroupID
        {
            get { return groupid; }
            set { groupid = value; }
        }
        /// <summary>
        /// Key is stored and returned as given, with no encoding or masking.
        /// </summary>
        public string Key
        {
            get { return key; }
            set { key = value; }
        }
    }
}
