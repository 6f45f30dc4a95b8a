/*
 * Holds one overall Display flag and nine report-group objects, each with its own Display flag. A
 * new instance shows everything, because the constructor creates every group and switches it on.
 */
using System;

namespace Model.Reports
{
    public class Reports
    {
        public Boolean Display { get; set; }

        public SpReports SpReports { get; set; }
        public KzReports KzReports { get; set; }
        public YyReports YyReports { get; set; }
        public JbReports JbReports { get; set; }
        public YjReports YjReports { get; set; }
        public FlReports FlReports { get; set; }
        public HyReports HyReports { get; set; }
        public ZjReports ZjReports { get; set; }
        public JtReports JtReports { get; set; }
        /// <summary>
        /// The constructor creates every group, so a freshly built Reports has no null group. Each
        /// bool would otherwise default to false, hiding that group.
        /// </summary>
        public Reports()
        {
            this.Display = true;
            this.SpReports = new SpReports() { Display = true };
            this.KzReports = new KzReports() { Display = true };
            this.YyReports = new YyReports() { Display = true };
            this.JbReports = new JbReports() { Display = true };
            this.YjReports = new YjReports() { Display = true };
            this.FlReports = new FlReports() { Display = true };
            this.HyReports = new HyReports() { Display = true };
            this.ZjReports = new ZjReports() { Display = true };
            this.JtReports = new JtReports() { Display = true };
        }
    }
}
