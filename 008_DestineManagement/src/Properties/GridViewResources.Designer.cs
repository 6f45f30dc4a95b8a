namespace DestineManagement.Properties
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class GridViewResources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal GridViewResources()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("DestineManagement.Properties.GridViewResources", typeof(GridViewResources).Assembly);
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string GridViewAlwaysVisibleNewRow
        {
            get { return ResourceManager.GetString("GridViewAlwaysVisibleNewRow", resourceCulture); }
        }

        internal static string GridViewClearFilter
        {
            get { return ResourceManager.GetString("GridViewClearFilter", resourceCulture); }
        }

        internal static string GridViewFilter
        {
            get { return ResourceManager.GetString("GridViewFilter", resourceCulture); }
        }

        internal static string GridViewFilterAnd
        {
            get { return ResourceManager.GetString("GridViewFilterAnd", resourceCulture); }
        }

        internal static string GridViewFilterContains
        {
            get { return ResourceManager.GetString("GridViewFilterContains", resourceCulture); }
        }

        internal static string GridViewFilterDoesNotContain
        {
            get { return ResourceManager.GetString("GridViewFilterDoesNotContain", resourceCulture); }
        }

        internal static string GridViewFilterEndsWith
        {
            get { return ResourceManager.GetString("GridViewFilterEndsWith", resourceCulture); }
        }

        internal static string GridViewFilterIsContainedIn
        {
            get { return ResourceManager.GetString("GridViewFilterIsContainedIn", resourceCulture); }
        }

        internal static string GridViewFilterIsEmpty
        {
            get { return ResourceManager.GetString("GridViewFilterIsEmpty", resourceCulture); }
        }

        internal static string GridViewFilterIsEqualTo
        {
            get { return ResourceManager.GetString("GridViewFilterIsEqualTo", resourceCulture); }
        }

        internal static string GridViewFilterIsGreaterThan
        {
            get { return ResourceManager.GetString("GridViewFilterIsGreaterThan", resourceCulture); }
        }

        internal static string GridViewFilterIsGreaterThanOrEqualTo
        {
            get { return ResourceManager.GetString("GridViewFilterIsGreaterThanOrEqualTo", resourceCulture); }
        }

        internal static string GridViewFilterIsLessThan
        {
            get { return ResourceManager.GetString("GridViewFilterIsLessThan", resourceCulture); }
        }

        internal static string GridViewFilterIsLessThanOrEqualTo
        {
            get { return ResourceManager.GetString("GridViewFilterIsLessThanOrEqualTo", resourceCulture); }
        }

        internal static string GridViewFilterIsNotContainedIn
        {
            get { return ResourceManager.GetString("GridViewFilterIsNotContainedIn", resourceCulture); }
        }

        internal static string GridViewFilterIsNotEmpty
        {
            get { return ResourceManager.GetString("GridViewFilterIsNotEmpty", resourceCulture); }
        }

        internal static string GridViewFilterIsNotEqualTo
        {
            get { return ResourceManager.GetString("GridViewFilterIsNotEqualTo", resourceCulture); }
        }

        internal static string GridViewFilterIsNotNull
        {
            get { return ResourceManager.GetString("GridViewFilterIsNotNull", resourceCulture); }
        }

        internal static string GridViewFilterIsNull
        {
            get { return ResourceManager.GetString("GridViewFilterIsNull", resourceCulture); }
        }

        internal static string GridViewFilterMatchCase
        {
            get { return ResourceManager.GetString("GridViewFilterMatchCase", resourceCulture); }
        }

        internal static string GridViewFilterOr
        {
            get { return ResourceManager.GetString("GridViewFilterOr", resourceCulture); }
        }

        internal static string GridViewFilterSelectAll
        {
            get { return ResourceManager.GetString("GridViewFilterSelectAll", resourceCulture); }
        }

        internal static string GridViewFilterShowRowsWithValueThat
        {
            get { return ResourceManager.GetString("GridViewFilterShowRowsWithValueThat", resourceCulture); }
        }

        internal static string GridViewFilterStartsWith
        {
            get { return ResourceManager.GetString("GridViewFilterStartsWith", resourceCulture); }
        }

        internal static string GridViewGroupPanelTopTextGrouped
        {
            get { return ResourceManager.GetString("GridViewGroupPanelTopTextGrouped", resourceCulture); }
        }
    }
}
