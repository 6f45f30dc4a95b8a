namespace Report.Properties {
    using System;
    
    
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Resources() {
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Report.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   查找类似 Document Map 的本地化字符串。
        /// </summary>
        public static string DocumentMapPanel_ToolTip {
            get {
                return ResourceManager.GetString("DocumentMapPanel_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Parameters 的本地化字符串。
        /// </summary>
        public static string ParametersPanel_ToolTip {
            get {
                return ResourceManager.GetString("ParametersPanel_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Nothing found 的本地化字符串。
        /// </summary>
        public static string SearchPane_NothingFound {
            get {
                return ResourceManager.GetString("SearchPane_NothingFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 More search criteria... 的本地化字符串。
        /// </summary>
        public static string SearchPanel_AdditionalCriteria {
            get {
                return ResourceManager.GetString("SearchPanel_AdditionalCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Clear 的本地化字符串。
        /// </summary>
        public static string SearchPanel_ClearButton {
            get {
                return ResourceManager.GetString("SearchPanel_ClearButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 There are {0} results, displaying first {1} 的本地化字符串。
        /// </summary>
        public static string SearchPanel_FindResults {
            get {
                return ResourceManager.GetString("SearchPanel_FindResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Match case 的本地化字符串。
        /// </summary>
        public static string SearchPanel_MatchCase {
            get {
                return ResourceManager.GetString("SearchPanel_MatchCase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Search 的本地化字符串。
        /// </summary>
        public static string SearchPanel_SearchButton {
            get {
                return ResourceManager.GetString("SearchPanel_SearchButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Type a query to start the search. 的本地化字符串。
        /// </summary>
        public static string SearchPanel_SearchQuestion {
            get {
                return ResourceManager.GetString("SearchPanel_SearchQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Find in the Report 的本地化字符串。
        /// </summary>
        public static string SearchPanel_Title {
            get {
                return ResourceManager.GetString("SearchPanel_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Find in report 的本地化字符串。
        /// </summary>
        public static string SearchPanel_ToolTip {
            get {
                return ResourceManager.GetString("SearchPanel_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 while 的本地化字符串。
        /// </summary>
        public static string SearchPanel_WhileWord {
            get {
                return ResourceManager.GetString("SearchPanel_WhileWord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Thumbnails 的本地化字符串。
        /// </summary>
        public static string ThumbnailsPanel_Title {
            get {
                return ResourceManager.GetString("ThumbnailsPanel_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Thumbnails 的本地化字符串。
        /// </summary>
        public static string ThumbnailsPanel_ToolTip {
            get {
                return ResourceManager.GetString("ThumbnailsPanel_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Arrow 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_Annotation_Arrow {
            get {
                return ResourceManager.GetString("ToolbarTooltip_Annotation_Arrow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Speech Balloon 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_Annotation_Balloon {
            get {
                return ResourceManager.GetString("ToolbarTooltip_Annotation_Balloon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Circle 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_Annotation_Circle {
            get {
                return ResourceManager.GetString("ToolbarTooltip_Annotation_Circle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Image 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_Annotation_Image {
            get {
                return ResourceManager.GetString("ToolbarTooltip_Annotation_Image", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Line 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_Annotation_Line {
            get {
                return ResourceManager.GetString("ToolbarTooltip_Annotation_Line", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Square 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_Annotation_Square {
            get {
                return ResourceManager.GetString("ToolbarTooltip_Annotation_Square", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Text 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_Annotation_Text {
            get {
                return ResourceManager.GetString("ToolbarTooltip_Annotation_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Annotations 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_Annotations {
            get {
                return ResourceManager.GetString("ToolbarTooltip_Annotations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Back to Parent Report 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_BackToParentReport {
            get {
                return ResourceManager.GetString("ToolbarTooltip_BackToParentReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Back 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_Backward {
            get {
                return ResourceManager.GetString("ToolbarTooltip_Backward", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Cancel 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_Cancel {
            get {
                return ResourceManager.GetString("ToolbarTooltip_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Continuous view 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_ContinuousView {
            get {
                return ResourceManager.GetString("ToolbarTooltip_ContinuousView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Copy 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_Copy {
            get {
                return ResourceManager.GetString("ToolbarTooltip_Copy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Current Page Number 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_CurrentPageNumber {
            get {
                return ResourceManager.GetString("ToolbarTooltip_CurrentPageNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Export Format 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_ExportFormat {
            get {
                return ResourceManager.GetString("ToolbarTooltip_ExportFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Export 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_ExportReport {
            get {
                return ResourceManager.GetString("ToolbarTooltip_ExportReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Find 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_Find {
            get {
                return ResourceManager.GetString("ToolbarTooltip_Find", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 First Page 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_FirstPage {
            get {
                return ResourceManager.GetString("ToolbarTooltip_FirstPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Fit to Page Width 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_FitPageWidth {
            get {
                return ResourceManager.GetString("ToolbarTooltip_FitPageWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Fit Whole Page 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_FitWholePage {
            get {
                return ResourceManager.GetString("ToolbarTooltip_FitWholePage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Forward 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_Forward {
            get {
                return ResourceManager.GetString("ToolbarTooltip_Forward", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Last Page 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_LastPage {
            get {
                return ResourceManager.GetString("ToolbarTooltip_LastPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Multi page view 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_MultipageView {
            get {
                return ResourceManager.GetString("ToolbarTooltip_MultipageView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Next Page 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_NextPage {
            get {
                return ResourceManager.GetString("ToolbarTooltip_NextPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Pan Mode 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_PanMode {
            get {
                return ResourceManager.GetString("ToolbarTooltip_PanMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Previous Page 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_PreviousPage {
            get {
                return ResourceManager.GetString("ToolbarTooltip_PreviousPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Print 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_Print {
            get {
                return ResourceManager.GetString("ToolbarTooltip_Print", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Refresh 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_Refresh {
            get {
                return ResourceManager.GetString("ToolbarTooltip_Refresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Selection Mode 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_SelectionMode {
            get {
                return ResourceManager.GetString("ToolbarTooltip_SelectionMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Single page view 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_SinglePageView {
            get {
                return ResourceManager.GetString("ToolbarTooltip_SinglePageView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Snapshot Mode 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_SnapshotMode {
            get {
                return ResourceManager.GetString("ToolbarTooltip_SnapshotMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Toggle Side Bar 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_ToggleSidebar {
            get {
                return ResourceManager.GetString("ToolbarTooltip_ToggleSidebar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Zoom In 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_ZoomIn {
            get {
                return ResourceManager.GetString("ToolbarTooltip_ZoomIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Zoom Out 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_ZoomOut {
            get {
                return ResourceManager.GetString("ToolbarTooltip_ZoomOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Zoom Reset 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_ZoomReset {
            get {
                return ResourceManager.GetString("ToolbarTooltip_ZoomReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Zoom % 的本地化字符串。
        /// </summary>
        public static string ToolbarTooltip_ZoomValue {
            get {
                return ResourceManager.GetString("ToolbarTooltip_ZoomValue", resourceCulture);
            }
        }
    }
}
