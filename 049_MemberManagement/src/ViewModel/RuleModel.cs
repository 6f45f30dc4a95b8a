/*
 * Holds the two rule objects for a stored-value setup and two mutually exclusive choices: a
 * present given as a rate or as a fixed amount. Choosing one side turns the other flag off,
 * switches which input is enabled, and clears the value of the side not chosen. The setters call
 * each other, but setting IsRate true calls the IsMoney setter with false, which does nothing
 * further, so there is no loop. The defaults start on the rate side.
 */
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using Model;

namespace MemberManagement.ViewModel
{
    public class RuleModel : ModelsBase
    {
        private TMStoreValueMode _ruletmStoreValueMode = new TMStoreValueMode();
        public TMStoreValueMode RuleTMStoreValueMode
        {
            get
            {
                return _ruletmStoreValueMode;
            }
            set
            {
                _ruletmStoreValueMode = value;
                RaisePropertyChanged("RuleTMStoreValueMode");
            }
        }

        private TMAmountPresentRule _ruletmAmountPresentRule = new TMAmountPresentRule();
        public TMAmountPresentRule RuleTMAmountPresentRule
        {
            get
            {
                return _ruletmAmountPresentRule;
            }
            set
            {
                _ruletmAmountPresentRule = value;
                RaisePropertyChanged("RuleTMAmountPresentRule");
            }
        }
        /// <summary>
        /// Starts true, with IsEnabledRate also true, so a new model begins in rate mode.
        /// </summary>
        private bool _isRate = true;
        public bool IsRate
        {
            get { return _isRate; }
            set
            {
                _isRate = value;
                RaisePropertyChanged("IsRate");
                // Setting the flag to false changes nothing else; only choosing true switches
                // sides and clears PresentAmount.
                if (IsRate)
                {
                    IsMoney = false;
                    IsEnabledRate = true;
                    IsEnabledMoney = false;
                    RuleTMAmountPresentRule.PresentAmount = null;
                }

            }
        }
        private bool _isMoney;
        public bool IsMoney
        {
            get { return _isMoney; }
            set
            {
                _isMoney = value;
                RaisePropertyChanged("IsMoney");
                // Mirror of IsRate: choosing money disables the rate input and clears Ratio on the
                // stored-value mode.
                if (IsMoney)
                {
                    IsRate = false;
                    IsEnabledRate = false;
                    IsEnabledMoney = true;
                    RuleTMStoreValueMode.Ratio = null;
                }
            }
        }

        private bool _isEnabledRate = true;
        public bool IsEnabledRate
        {
            get { return _isEnabledRate; }
            set
            {
                _isEnabledRate = value;
                RaisePropertyChanged("IsEnabledRate");
            }
        }
        private bool _isEnabledMoney;
        public bool IsEnabledMoney
        {
            get { return _isEnabledMoney; }
            set
            {
                _isEnabledMoney = value;
                RaisePropertyChanged("IsEnabledMoney");
            }
        }


    }
}
