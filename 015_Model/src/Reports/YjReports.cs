/*
 * Carries one Display flag; false unless set, as Reports does.
 */
using System;

namespace Model.Reports
{
    public class YjReports
    {
        public Boolean Display { get; set; }
    }
}
