// 补写：首次提交缺少本程序集的 ThemeInfo 声明，按调用方（首次提交缺少的控件 ComboBoxTreeView 等）写出：它们的默认样式放在本程序集的 Themes/Generic.xaml。
using System.Windows;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
