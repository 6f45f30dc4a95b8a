/*
 * Defines plain data holders for member consumption details, built from auto-properties with no
 * validation, change tracking or notifications. TUMemberCardDetail extends the base class with
 * card, project and business fields.
 */
using System;

namespace MELREVIO.Server.NewModel.User
{
    public class TUMemberDetail
    {
        public string ConsumeMan { get; set; }
        public DateTime? ConsumeTime { get; set; }
        public string ConsumeItemNo { get; set; }
        public string Operator { get; set; }
        public string SiteName { get; set; }
        public string SiteCode { get; set; }
        public string HotelCode { get; set; }
        public decimal? TotalConsume { get; set; }
        public string OrderNo { get; set; }
        public string Source { get; set; }
        public string Remark { get; set; }
    }
    public class TUMemberCardDetail : TUMemberDetail
    {
        public string ProjectName { get; set; }
        public string CardNo { get; set; }
        public string CardType { get; set; }
        public string CardOwner { get; set; }
        /// <summary>
        /// This Remark hides the inherited one, and the two are stored separately. A value set
        /// through a TUMemberCardDetail reference therefore reads back as null through a
        /// TUMemberDetail reference.
        /// </summary>
        public string Remark { get; set; }
        public short BusinessSource { get; set; }
        public string BusinessDetail { get; set; }
        public string Red { get; set; }
        public bool Flag { get; set; }
        public bool IsBeInvoice { get; set; }
        public bool IsAdditional { get; set; }
    }
}
