/*
 * Holds a named group of ButtonItemModel children, created with an empty child collection and a
 * fixed preset string as its Connector.
 */
using System.Collections.ObjectModel;

namespace ALMERO.Common.Control
{
    public class SysCategory
    {
        public string Name { get; set; }

        public object Connector { get; set; }
        public ObservableCollection<ButtonItemModel> Children { get; set; }

        public SysCategory()
        {
            Children = new ObservableCollection<ButtonItemModel>();
            // Connector is typed object, so callers may replace this default with any value.
            Connector = "M30.503,21.407H9.772c-0.313-2.146-1.995-3.829-4.142-4.142V0H4.213v17.266" +
            "\r\n            C1.833,17.612,0,19.641,0,22.116s1.833,4.504,4.213,4.851v28.589h1.418V26.967c2.14" +
            "6-0.313,3.829-1.995,4.142-4.142h20.73V21.407z";
        }
    }
}
