/*
 * A bindable pair of a sex's display text and its numeric code; each setter raises PropertyChanged
 * so lists or selectors bound to it refresh.
 */
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.MemberManagement.ViewModel
{
    public class SexModel: BaseViewModel
    {
        private string _Sex;
        /// <summary>
        /// 性别文字
        /// </summary>
        public string Sex
        {
            get { return _Sex; }
            set { _Sex = value;RaisePropertyChanged("Sex"); }
        }
        private int _Id;
        /// <summary>
        /// 性别编码
        /// </summary>
        public int Id
        {
            get { return _Id; }
            set { _Id = value;RaisePropertyChanged("Id"); }
        }
    }
}
