/*
 * Picks a room item's data template from three visibility flags on RoomMinStateModel, checked in
 * the order MinState, Not_Lived, Lived. In the MinState case, the big, middle or small variant
 * comes from a mode string kept in CacheHelper.
 */
using System.Windows;
using System.Windows.Controls;
using Model;
using Model.Common;
namespace Common.Utils
{
    /// <summary>
    /// 选择模板类
    /// </summary>
    public class RoomStateViewItemSelector : DataTemplateSelector
    {
        public DataTemplate MinContent_Big { set; get; }
        public DataTemplate MinContent_Middle { set; get; }
        public DataTemplate MinContent_Small { set; get; }
        public DataTemplate MediumContent { set; get; }
        public DataTemplate MaxContent { set; get; }
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var obj = item as RoomMinStateModel;
            var state1 = obj.MinState_Visibility;
            var state2 = obj.Not_Lived_Visibility;
            var state3 = obj.Lived_Visibility;
            // Each condition reduces to its own flag, so the first true flag in that order wins.
            // When all three are false, the method returns null.
            if ((state1 || state2 || state3) && state1)
            {
                string s;
                // With no cached mode, "大房态" is used. A cached string that matches no case also
                // falls back to MinContent_Big.
                if (CacheHelper.IsContains(casheEnum.太房态模式))
                {
                    s = CacheHelper.Get<string>(casheEnum.太房态模式);
                }
                else
                {
                    s = "大房态";
                }
                switch (s)
                {
                    case "大房态":
                        return MinContent_Big;
                    case "中房态":
                        return MinContent_Middle;
                    case "小房态":
                        return MinContent_Small;
                    default:
                        return MinContent_Big;
                }

            }
            else if ((state1 || state2 || state3) && state2)
            {
                return MediumContent;
            }
            else if ((state1 || state2 || state3) && state3)
            {
                return MaxContent;
            }
            return null;
        }
    }
}
