/*
 * Print data for a guest stay: check-in and check-out times, name, sex, optional age, address and
 * certificate number.
 */
using System;

namespace MELREVIO.Server.NewModel.Hotel.PrintModel.Custom
{
    public class SYMJPrintModel
    {
        public DateTime CheckInTime { get; set; }
        public string Name { get; set; }
        public string Sex { get; set; }
        /// <summary>
        /// Age is nullable, so an unknown age stays null.
        /// </summary>
        public int? Age { get; set; }
        public string Address { get; set; }
        public string CertNo { get; set; }
        public DateTime CheckOutTime { get; set; }
    }
}
