/*
 * Holds fourteen nullable decimal amounts for one settlement as plain get/set pairs over private
 * backing fields. Nothing is validated, computed or announced here: unlike the view models
 * elsewhere in this namespace, the class has no base type and raises no property-change
 * notification, so a bound view will not refresh when a value is set.
 */
namespace MELREVIO.Server.Models.Hotel
{
    public class AccountSettlementModel
    {
        /// <summary>
        /// Every amount starts as null, and null stays distinct from zero. C# lifted arithmetic
        /// turns any sum with a null operand into null, so Ff = 100 plus Sp = null gives null, not
        /// 100, unless the caller uses GetValueOrDefault or ??.
        /// </summary>
        private decimal? _Ff;
        private decimal? _Sp;
        private decimal? _Cy;
        private decimal? _Ysq;
        private decimal? _Hydb;
        private decimal? _Xj;
        private decimal? _Yhk;
        private decimal? _Hyk;
        private decimal? _Qtsk;
        private decimal? _deposit;
        private decimal? _Grc;
        private decimal? _Groupc;
        private decimal? _Third;
        private decimal? _Price;
        public decimal? Ff
        {
            get { return _Ff; }
            set { _Ff = value; }
        }
        public decimal? Sp
        {
            get { return _Sp; }
            set { _Sp = value; }
        }
        public decimal? Cy
        {
            get { return _Cy; }
            set { _Cy = value; }
        }
        public decimal? Ysq
        {
            get { return _Ysq; }
            set { _Ysq = value; }
        }
        public decimal? Hydb
        {
            get { return _Hydb; }
            set { _Hydb = value; }
        }
        public decimal? Xj
        {
            get { return _Xj; }
            set { _Xj = value; }
        }
        public decimal? Yhk
        {
            get { return _Yhk; }
            set { _Yhk = value; }
        }
        public decimal? Hyk
        {
            get { return _Hyk; }
            set { _Hyk = value; }
        }
        public decimal? Qtsk
        {
            get { return _Qtsk; }
            set { _Qtsk = value; }
        }
        public decimal? Deposit
        {
            get { return _deposit; }
            set { _deposit = value; }
        }
        public decimal? Grc
        {
            get { return _Grc; }
            set { _Grc = value; }
        }
        public decimal? Groupc
        {
            get { return _Groupc; }
            set { _Groupc = value; }
        }
        public decimal? Third
        {
            get { return _Third; }
            set { _Third = value; }
        }
        public decimal? Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
    }
}
