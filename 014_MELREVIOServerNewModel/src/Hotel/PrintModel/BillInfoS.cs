namespace MELREVIO.Server.NewModel.Hotel.PrintModel
{
    /// <summary>
    /// One line of a bill, booking or stock list. The same type is reused for all of them, so each
    /// slip fills only the fields it prints.
    /// </summary>
    public class BillInfoS
    {
        public string Time { get; set; } //消费时间
        public string RoomNo { get; set; } //房号
        public string BusinessItem { get; set; } //消费项目
        public string BusinessDetails { get; set; } //消费明细
        public string Count { get; set; } //数量
        public string Money { get; set; } //金额
        /// <summary>
        /// Payment, SRPayment, JSPayment and RoomPrice are decimal? so they can be summed. The
        /// other amounts are preformatted text.
        /// </summary>
        public decimal? Payment { get; set; } //付款
        public decimal? SRPayment { get; set; } //收入
        public decimal? JSPayment { get; set; } //结算
        public string Operator { get; set; } //操作人
        public string PrintFormat { get; set; } //打印格式
        //check_in打印模块
        public string RoomType { get; set; } //房间类型
        public string GoodsName { get; set; } //商品名称
        public string GoodsCount { get; set; } //商品数量
        public string InPrice { get; set; } //会员价
        public string TotalPrice { get; set; } //总价

        /// <summary>
        /// Days is a float, so part days such as 0.5 can be held.
        /// </summary>
        public float Days { get; set; } //入住天数

        public string Name { get; set; } //姓名 针对账单消费详情

        public string TogetherName { get; set; }//同单姓名

        public string FolionoDebit { get; set; }//账务编号

        public string Credit { get; set; } //冲减金额

        public string BusinessType { get; set; } //业务类型
        public decimal? RoomPrice { get; set; }
    }
}
