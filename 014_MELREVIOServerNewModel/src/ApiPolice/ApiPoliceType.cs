/*
 * Holds one configuration record as a plain property bag. Each public property reads and writes
 * its own private field in the Model region, with no validation, conversion or change tracking, so
 * whatever is assigned, null included, is returned as given. Nothing in the class ties the
 * properties together or needs them set in any order. No constructor is declared, so every field
 * starts at its default.
 */
namespace MELREVIO.Server.NewModel.ApiPolice
{
    public class ApiPoliceType
    {
        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }

        /// <summary>
        /// Reads false until assigned, since isOpen has no initializer.
        /// </summary>
        public bool IsOpen
        {
            get { return isOpen; }
            set { isOpen = value; }
        }

        public Ipaddress Ipaddress
        {
            get { return ipaddress; }
            set { ipaddress = value; }
        }

        public Port Port
        {
            get { return port; }
            set { port = value; }
        }

        public HotelId HotelId
        {
            get { return hotelid; }
            set { hotelid = value; }
        }

        public Pamram1 Pamram1
        {
            get { return pamram1; }
            set { pamram1 = value; }
        }

        public Pamram2 Pamram2
        {
            get { return pamram2; }
            set { pamram2 = value; }
        }

        public Pamram3 Pamram3
        {
            get { return pamram3; }
            set { pamram3 = value; }
        }

        public Pamram4 Pamram4
        {
            get { return pamram4; }
            set { pamram4 = value; }
        }

        public Pamram5 Pamram5
        {
            get { return pamram5; }
            set { pamram5 = value; }
        }

        public Pamram6 Pamram6
        {
            get { return pamram6; }
            set { pamram6 = value; }
        }

        public Pamram7 Pamram7
        {
            get { return pamram7; }
            set { pamram7 = value; }
        }

        /// <summary>
        /// Stored as plain text; nothing in this class checks or uses the name.
        /// </summary>
        public string DllName
        {
            get { return dllname; }
            set { dllname = value; }
        }

        #region Model
        /// <summary>
        /// The string fields start as null and isOpen as false; the starting values of the fields
        /// typed Ipaddress through Pamram7 depend on those types' defaults.
        /// </summary>
        private string typeName;
        private bool isOpen;
        private Ipaddress ipaddress;
        private Port port;
        private HotelId hotelid;
        private Pamram1 pamram1;
        private Pamram2 pamram2;
        private Pamram3 pamram3;
        private Pamram4 pamram4;
        private Pamram5 pamram5;
        private Pamram6 pamram6;
        private Pamram7 pamram7;
        private string dllname;
        #endregion Model
    }
}
