/*
 * A configuration record with a type name, an on/off flag, an address, a hotel code and five
 * generic string parameters. Each value is a private field exposed through a plain get/set
 * property that does no checking.
 */
namespace MELREVIO.Server.NewModel.Common
{
    public class GuestSystem
    {
        private string typeName;
        private bool isOpen;
        private string address;
        private string hotelcode;
        /// <summary>
        /// These five parameters carry no meaning or validation here, so what each one holds
        /// depends on the code that fills and reads them.
        /// </summary>
        private string parameter1;
        private string parameter2;
        private string parameter3;
        private string parameter4;
        private string parameter5;


        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }
        /// <summary>
        /// Backed by a bool field, so IsOpen is false until it is assigned.
        /// </summary>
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
        public string Parameter1
        {
            get { return parameter1; }
            set { parameter1 = value; }
        }
        public string Parameter2
        {
            get { return parameter2; }
            set { parameter2 = value; }
        }
        public string Parameter3
        {
            get { return parameter3; }
            set { parameter3 = value; }
        }
        public string Parameter4
        {
            get { return parameter4; }
            set { parameter4 = value; }
        }
        public string Parameter5
        {
            get { return parameter5; }
            set { parameter5 = value; }
        }
    }
}
