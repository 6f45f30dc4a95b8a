/*
 * Plain data holder for one row of check-in fields: codes, states, marks, order numbers, amounts,
 * cashier and creator, guest, room and team details, and several times. It has no base class and
 * raises no change notifications, and its public properties keep leading underscores in their
 * names. Every amount and time is nullable, so a missing value stays null.
 */
using System;

namespace Model.UserModels
{
   public class CheckinFeatModel
    {
       public string _rela_code { get; set; }
       public string _order_no { get; set; }
       public string _in_state { get; set; }
       public string _invoic_state { get; set; }
       public string _main_mark { get; set; }
       public string _group_mark { get; set; }
       public string _related_order_no { get; set; }
       public decimal? _roomfee { get; set; }
       public decimal? _consume { get; set; }
       /// <summary>
       /// _jys is a nullable float while the other amounts are nullable decimals. Mixing them in
       /// arithmetic needs an explicit conversion in C#.
       /// </summary>
       public float? _jys { get; set; }
       public string _cashier { get; set; }
       public string _guest_name { get; set; }
       public string _room_no { get; set; }
       public string _in_creater { get; set; }
       public decimal? _price { get; set; }
       public DateTime? _checkin_time { get; set; }
       public DateTime ?_due_outtime { get; set; }
       public DateTime? _out_time { get; set; }
       public DateTime? _team_in_time { get; set; }
       public DateTime? _team_out_time { get; set; }
       public string _room_type { get; set; }
       public string _team_name { get; set; }
    }
}
