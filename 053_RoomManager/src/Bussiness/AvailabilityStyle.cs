/*
 * Chooses a row style from a ProlongLivedModel's _UOrderRela.InState: "在住" maps to EnableStyle and
 * "离店" maps to DisabledStyle.
 */
using System.Windows;
using System.Windows.Controls;

namespace RoomManager.Bussiness
{
    /// <summary>
    /// 列表行样式
    /// </summary>
    public class AvailabilityStyle : StyleSelector
    {
        /// <summary>
        /// a Enabled Style  Selector Property.
        /// </summary>
        public Style EnableStyle { get; set; }
        /// <summary>
        /// a Disabled Style Selector Property
        /// </summary>
        public Style DisabledStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            // Items of any other type skip both checks and reach the null return.
            if (item is ProlongLivedModel)
            {
                ProlongLivedModel personModel = item as ProlongLivedModel;
                if (personModel._UOrderRela.InState == "在住")
                {
                    return EnableStyle;
                }
                if (personModel._UOrderRela.InState == "离店")
                {
                    return DisabledStyle;
                }
            }
            // Returning null selects no style. This also covers any InState value other than the
            // two listed.
            return null;
        }
    }
}
