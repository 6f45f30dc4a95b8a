/*
 * Holds a site's report figures for one business date as strings, grouped by the prefixes s_, y_,
 * member_, unit_ and r_. Its fields match ThirdComprechensiveReports except that it lacks
 * s_type_source. Because they are separate types, moving data between them means copying each
 * field. Nothing here parses or totals the values.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    public class generateComprechensiveReport
    {
        public string hotelCode { get; set; }
        public string businessdate { get; set; }
        public string site_code { get; set; }
        public string site_name { get; set; }
        public string ope_rator { get; set; }
        /// <summary>
        /// key comes after the identifying fields and before the figures; every field after it is a
        /// reported value.
        /// </summary>
        public string key { get; set;}
        public string s_cash{get;set;}
        public string s_bank_card{get;set;}
        public string s_member_card{get;set;}
        public string s_alipay{get;set;}
        public string s_wechat{get;set;}
        public string s_wipe_zero{get;set;}
        public string s_gua_account{get;set;}
        public string s_gua_room_account{get;set;}
        public string s_free_single{get;set;}
        public string s_cash_coupon{get;set;}
        public string s_check{get;set;}
        public string s_other{get;set;}
        /// <summary>
        /// s_total_money is set on its own; no property here recomputes it when another s_ field
        /// changes.
        /// </summary>
        public string s_total_money{get;set;}
        public string y_consume_number{get;set;}
        public string y_average_consume{get;set;}
        public string y_consume_peopel{get;set;}
        public string y_per_capita_consume{get;set;}
        public string y_dish_consume{get;set;}
        public string y_service_charge{get;set;}
        public string y_balance_min_charge{get;set;}
        public string y_discount_total{get;set;}
        public string y_giving_money{get;set;}
        public string y_discount_money{get;set;}
        public string y_system_discount{get;set;}
        public string y_box_fee{get;set;}
        public string y_group_dish_bucha{get;set;}
        public string y_third_other{get;set;}
        public string y_receivable_total{get;set;}
        public string y_consume_total{get;set;}
        public string member_recharge_money{get;set;}
        public string member_recharge_cash{get;set;}
        public string member_recharge_bankcard{get;set;}
        public string member_recharge_wechat{get;set;}
        public string member_recharge_alipay{get;set;}
        public string member_giving_money{get;set;}
        public string member_card_number{get;set;}
        public string member_recharge_other{get;set;}
        public string unit_pre_receivable{get;set;}
        public string unit_cash{get;set;}
        public string unit_bank_card{get;set;}
        public string unit_wechat{get;set;}
        public string unit_alipay{get;set;}
        public string unit_check{get;set;}
        public string unit_other{get;set;}
        /// <summary>
        /// receivable_back and the r_ fields end the list; like all the others they accept any
        /// text, including empty.
        /// </summary>
        public string receivable_back{get;set;}
        public string r_cash{get;set;}
        public string r_bank_card{get;set;}
        public string r_other{get;set;}
    }
}
