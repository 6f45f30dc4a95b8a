// 按项目调用方补写：首次提交缺少的控件（ComboBoxTreeView 等）的默认样式放在本程序集的 Themes/Generic.xaml。
using System.Windows;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
