/*
 * Pairs two plain strings, CustType and CustName, with no change notification when either is
 * assigned.
 */
namespace Model.UserModels
{
    public class CustomerType
    {

        public string CustType
        {
            get;
            set;
        }

        public string CustName
        {
            get;
            set;
        }
    }
}
