/*
 * Supplies Chinese text for Telerik grid view strings by overriding the lookup by key. Keys it
 * knows return a fixed string, and every other key goes to the base LocalizationManager, so only
 * the filter, new-row and group-panel texts listed here change.
 */
using Telerik.Windows.Controls;

namespace RoomManager.Bussiness
{
    public class CustomLocalizationManager : LocalizationManager
    {
        /// <summary>
        /// The switch matches keys exactly and case-sensitively, so a key spelled differently, for
        /// example with other casing, falls through to the base lookup.
        /// </summary>
        public override string GetStringOverride(string key)
        {
            switch (key)
            {
                // Each case returns directly, so no break is needed and the first matching key
                // ends the lookup.
                case "GridViewAlwaysVisibleNewRow":
                    return "点击这里添加新项";

                case "GridViewClearFilter":
                    return "清除筛选";

                case "GridViewFilter":
                    return "筛选";

                case "GridViewFilterAnd":
                    return "并且";

                case "GridViewFilterContains":
                    return "包含";

                case "GridViewFilterDoesNotContain":
                    return "不包含于";

                case "GridViewFilterEndsWith":
                    return "结尾等于";

                case "GridViewFilterIsContainedIn":
                    return "包含在";

                case "GridViewFilterIsEqualTo":
                    return "等于";

                case "GridViewFilterIsGreaterThan":
                    return "大于";

                case "GridViewFilterIsGreaterThanOrEqualTo":
                    return "大于等于";

                case "GridViewFilterIsLessThan":
                    return "小于";

                case "GridViewFilterIsLessThanOrEqualTo":
                    return "小于等于";

                case "GridViewFilterIsNotContainedIn":
                    return "不包含在";

                case "GridViewFilterIsNotEqualTo":
                    return "不等于";

                case "GridViewFilterMatchCase":
                    return "区分大小写";

                case "GridViewFilterOr":
                    return "或";

                case "GridViewFilterSelectAll":
                    return "全选";

                case "GridViewFilterShowRowsWithValueThat":
                    return "显示在行中的值";

                case "GridViewFilterStartsWith":
                    return "开头等于";

                case "GridViewGroupPanelText":
                    return "拖拽一列放在这里进行分组";
                case "GridViewGroupPanelTopText":
                    return "组";
                case "GridViewGroupPanelTopTextGrouped":
                    return "分组于";
            }
            // The base call keeps Telerik's own text for any string not translated above.
            return base.GetStringOverride(key);
        }
    }
}
