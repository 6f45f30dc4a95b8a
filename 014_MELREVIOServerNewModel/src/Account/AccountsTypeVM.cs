/*
 * Summarises one account type from a list of detail lines. Lines with the same DetailName are
 * merged and their Money summed, and names that net to zero are dropped. The remaining entries are
 * then totalled into TotalMoney and joined into the Describe text.
 */
namespace MELREVIO.Server.NewModel.Account
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 账目类型信息
    /// </summary>
    public class AccountsTypeVM
    {
        /// <summary>
        /// An empty list leaves AccountsDetails empty, TotalMoney at 0 and Describe null; the
        /// constructor never sets TypeName.
        /// </summary>
        public AccountsTypeVM(List<AccountsDetailVM> _AccountsDetails)
        {
            List<AccountsDetailVM> _AccDetails = new List<AccountsDetailVM>();
            var _accGroup = _AccountsDetails.GroupBy(a => a.DetailName).Distinct().ToList();
            foreach (var item in _accGroup)
            {
                AccountsDetailVM _accDetail = new AccountsDetailVM();
                var accDetailMonet = item.ToList();
                decimal subtotal = 0;
                accDetailMonet.ForEach(x =>
                {
                    subtotal += x.Money;
                });

                _accDetail.Money = subtotal;
                _accDetail.DetailName = item.Key;
                _AccDetails.Add(_accDetail);
            }
            // Names whose lines cancel out, such as +50 and -50, are removed from both the total
            // and the text.
            _AccDetails = _AccDetails.Where(x => x.Money != 0).ToList();
            for (int i = 0; i < _AccDetails.Count; i++)
            {
                AccountsDetailVM _AccDetail = _AccDetails[i];
                this.TotalMoney += _AccDetail.Money;
                string _symbol = string.Empty;
                if (i < _AccDetails.Count - 1)
                {
                    _symbol = "、";
                }
                // For the lines 房费 100, 商品 20 and 房费 30 this builds "房费:130、商品:20" and sets
                // TotalMoney to 150; the separator appears only between entries.
                this.Describe += string.Format("{0}:{1}{2}", _AccDetail.DetailName, _AccDetail.Money, _symbol);
            }
            AccountsDetails = _AccDetails;
        }

        /// <summary>
        /// 描述
        /// </summary>
        public string Describe { get; set; }

        /// <summary>
        /// 账目名称
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// 账目总金额
        /// </summary>
        public decimal TotalMoney { get; set; }

        /// <summary>
        /// 下属账目信息
        /// </summary>
        public List<AccountsDetailVM> AccountsDetails { get; set; }
    }
}
