// 补写：首次提交缺少 RoomPriceView（RoomPriceView.cs 里是内容视图 RoomPrice），按调用方（MemberTypeView 的 OpenWindow 以 new RoomPriceView() 后 Show、
// CloseWindow 里 Close）写出：与 AddMemberTypeView 同样是 RadWindow，MemberTypeViewModel 以 RegisterViewWithRegion("RoomPrice", ...) 把
// RoomPriceViewModel 放进名为 RoomPrice 的区域，本窗体只放该区域。原窗体的标题、布局与其余成员不得而知。
using Telerik.Windows.Controls;

namespace UserManager.View
{
    /// <summary>
    /// 会员类型房价窗体
    /// </summary>
    public partial class RoomPriceView : RadWindow
    {
        public RoomPriceView()
        {
            InitializeComponent();
        }
    }
}
