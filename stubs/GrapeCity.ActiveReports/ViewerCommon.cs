// Stand-in for the ActiveReports viewer types that this project's report views use outside the WPF
// control itself: the HyperLink event's arguments (GrapeCity.ActiveReports.Viewer.Win, used by the
// WPF viewer's HyperLink handlers) and GrapeCity.Viewer.Common.ObservableCollection, which two views
// hand to a report as its data.
using System;

namespace GrapeCity.ActiveReports.Viewer.Win
{
    /// <summary>
    /// A click on a report hyperlink. Handled = true tells the viewer the link was dealt with.
    /// </summary>
    public class HyperLinkEventArgs : EventArgs
    {
        public HyperLinkEventArgs(string hyperLink)
        {
            HyperLink = hyperLink;
        }

        /// <summary>The link text the report gave the clicked item.</summary>
        public string HyperLink { get; private set; }

        public bool Handled { get; set; }
    }
}

namespace GrapeCity.Viewer.Common
{
    public class ObservableCollection<T> : System.Collections.ObjectModel.ObservableCollection<T>
    {
    }
}
