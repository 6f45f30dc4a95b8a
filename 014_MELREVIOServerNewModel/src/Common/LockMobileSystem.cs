/*
 * A configuration record holding a type name, an on/off flag, an address, a hotel code, a hotel id
 * and a token key, plus a read-card id. LockMobileSystemByMeiTuan extends it with further fields.
 */
namespace MELREVIO.Server.NewModel.Common
{
    public class LockMobileSystem
    {
        private string typeName;
        private bool isOpen;
        private string address;
        private string hotelcode;
        private string hotelid;
        private string tokenkey;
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
        public string HotelId
        {
            get { return hotelid; }
            set { hotelid = value; }
        }
        /// <summary>
        /// The token key is held as a plain string and returned unchanged.
        /// </summary>
        public string Tokenkey
        {
            get { return tokenkey; }
            set { tokenkey = value; }
        }

        /// <summary>
        /// With no access modifier this field is private, so it can only be reached through
        /// ReadCardId.
        /// </summary>
        string _readCardId;
        /// <summary>
        /// 读id
        /// </summary>
        public string ReadCardId
        {
            get { return _readCardId; }
            set { _readCardId = value; }
        }
    }
}
