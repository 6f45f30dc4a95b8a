/*
 * One summary row keyed by Name and Code, with five decimal amounts: Gz, Sk, Ysk, Ye and Uqk. Each
 * property is a plain field pass-through, and no amount is derived from another here, so any
 * relation between them must be kept by whatever fills the row.
 */
namespace MELREVIO.Server.NewModel.Hotel
{
    public class UnitMediSummaryRpt
    {
        private string name;
        private string code;
        private decimal gz;
        private decimal sk;
        private decimal ysk;
        private decimal ye;
        private decimal uqk;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        public decimal Gz
        {
            get { return gz; }
            set { gz = value; }
        }
        public decimal Sk
        {
            get { return sk; }
            set { sk = value; }
        }
        public decimal Ysk
        {
            get { return ysk; }
            set { ysk = value; }
        }
        public decimal Ye
        {
            get { return ye; }
            set { ye = value; }
        }
        public decimal Uqk
        {
            get { return uqk; }
            set { uqk = value; }
        }
    }
}
