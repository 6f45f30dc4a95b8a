// 补写：首次提交缺少 ALMERO.SvcModel.Member.MPromotionrule（009 SysConnect 由会员升级规则 TMPromotionrule
// 加上新旧会员类型名称拼出，042 会员升级窗口显示它）。照 015 Model.MPromotionrule 的写法：
// 继承 TMPromotionrule，只加调用方用到的两个名称。
using MELREVIO.Server.Models.Market;

namespace ALMERO.SvcModel.Member
{
    /// <summary>
    /// 会员升级规则，带原会员类型、新会员类型的名称供界面显示
    /// </summary>
    public class MPromotionrule : TMPromotionrule
    {
        private string _type_name_old;
        private string _type_name_new;

        /// <summary>
        /// 原会员类型名称
        /// </summary>
        public string TypeNameOld
        {
            get { return _type_name_old; }
            set
            {
                _type_name_old = value;
                this.RaisePropertyChanged("TypeNameOld");
            }
        }

        /// <summary>
        /// 新会员类型名称
        /// </summary>
        public string TypeNameNew
        {
            get { return _type_name_new; }
            set
            {
                _type_name_new = value;
                this.RaisePropertyChanged("TypeNameNew");
            }
        }
    }
}
