// 补写：首次提交缺少 AddAndEditGiftViewModel，按调用方（AddAndEditGiftView 的构造与 ViewModel 属性、GiftManageViewModel 读 Result）写出。
// 礼品新增/编辑的保存逻辑无从得知：首次提交的 AddAndEditGiftView.xaml 未绑定任何命令，故只写出被调用的成员；未保存时 Result 为 null，礼品列表不刷新。
namespace MELREVIO.MarketingManagement.ViewModel
{
    using MELREVIO.Shared.BaseModel;

    public class AddAndEditGiftViewModel : BaseViewModel
    {
        /// <param name="giftCode">礼品编码；为 null 时为新增</param>
        public AddAndEditGiftViewModel(string giftCode)
        {
            GiftCode = giftCode;
        }

        /// <summary>
        /// 编辑的礼品编码（新增时为 null）
        /// </summary>
        public string GiftCode { get; private set; }

        /// <summary>
        /// 对话框结果：保存成功为 true
        /// </summary>
        public bool? Result { get; set; }
    }
}
