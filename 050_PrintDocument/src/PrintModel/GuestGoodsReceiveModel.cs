// 补写：首次提交缺少物品领取单（WPLQD，模板 GuestGoodsReceiveDoc）的打印模型（PrintDocument.PrintModel.GuestGoodsReceiveModel），按调用方（039 客人物品管理的调用处）写出，各项取自那里。
using MELREVIO.Server.NewModel.Hotel.PrintModel;

namespace PrintDocument.PrintModel
{
    /// <summary>物品领取单（WPLQD）</summary>
    public class GuestGoodsReceiveModel : BasePrintModelS
    {
        /// <summary>操作员</summary>
        public string Operator { get; set; }

        /// <summary>领取时间</summary>
        public string Time { get; set; }

        /// <summary>物品（名称(类型)）</summary>
        public string Item { get; set; }

        /// <summary>手机</summary>
        public string Mobile { get; set; }

        /// <summary>备注</summary>
        public string Remark { get; set; }

        /// <summary>房号</summary>
        public string RoomNo { get; set; }

        /// <summary>客人姓名</summary>
        public string Name { get; set; }
    }
}
