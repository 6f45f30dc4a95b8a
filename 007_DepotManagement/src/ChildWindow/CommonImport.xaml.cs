// 补写：首次提交缺少商品导入窗体 CommonImport（GoodsSetting 的“商品导入”按 RoomManager.ChildWindow.CommonImport 打开，哪个部分都没有这个类），
// 按调用方（GoodsSetting.btn_import_Click：无参构造、ShowDialog）与本部分的 CommonImportViewModel（Creatertemplate、Import、
// ImportResultList、SuccessCount、TotalCount）写出；下载模板、选择文件的写法照同部分的 GoodsImport 与 042 的 MemberImportView。
// 原窗体的布局与导入后的提示无从得知。
using System;
using System.IO;
using System.Windows;
using Common.Event;
using DepotManagement.ViewModels;
using Telerik.Windows.Controls;

namespace DepotManagement.ChildWindow
{
    /// <summary>
    /// 商品导入
    /// </summary>
    public partial class CommonImport : RadWindow
    {
        /// <summary>
        /// The view model is created here and set as DataContext, so the template, import and
        /// result state all live in this one instance.
        /// </summary>
        private CommonImportViewModel _vm;
        /// <summary>
        /// Empty until a file is picked. The import's File.Exists check then treats an empty path
        /// as a missing file.
        /// </summary>
        string filePath = "";

        public CommonImport()
        {
            InitializeComponent();
            // The owner is set only when a main window exists; otherwise the dialog opens with no
            // owner.
            if (Application.Current.MainWindow != null)
                this.Owner = Application.Current.MainWindow;
            _vm = new CommonImportViewModel();
            this.DataContext = _vm;
        }

        /// <summary>
        /// 下载模板：按当前类别、营业点、销售点生成模板，另存到所选位置
        /// </summary>
        private void btn_template_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            saveFileDialog.Filter = "xls文件(*.xls)|*.xls";
            saveFileDialog.FileName = "商品设置导入模板";
            // Cancelling returns before Creatertemplate runs, so no template file is generated.
            if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            // Creatertemplate returns the path of a generated file. The file is copied to the
            // chosen name, overwriting any existing file there, and then deleted.
            string tempfile = _vm.Creatertemplate();
            File.Copy(tempfile, saveFileDialog.FileName, true);
            File.Delete(tempfile);
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "成功" });
        }

        /// <summary>
        /// 选择文件
        /// </summary>
        private void btn_select_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog fileDialog = new System.Windows.Forms.OpenFileDialog();
            fileDialog.RestoreDirectory = true;
            fileDialog.Filter = "Microsoft Excel files(*.xls)|*.xls;*.xlsx";
            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The chosen path is kept in filePath and shown in the FilePath box. Import reads
                // the field, not the text box.
                filePath = fileDialog.FileName;
                this.FilePath.Text = filePath;
            }
        }

        /// <summary>
        /// 导入：有错误时留在窗体里显示错误行，全部导入成功则关闭
        /// </summary>
        private void btn_import_Click(object sender, RoutedEventArgs e)
        {
            // A missing or unselected file stops here before the view model is called.
            if (!File.Exists(filePath))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "文件不存在，请重新选择" });
                return;
            }
            _vm.Import(filePath);
            // Three outcomes follow. No error rows and at least one success shows the count and
            // closes the window. No error rows and zero successes shows a failure message and
            // stays open. Any error row shows no message and leaves the rows visible through
            // ImportResultList.
            if (_vm.ImportResultList.Count == 0 && _vm.SuccessCount > 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "成功导入" + _vm.SuccessCount + "条商品" });
                this.Close();
            }
            else if (_vm.ImportResultList.Count == 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "导入数据失败" });
            }
        }

        private void btn_cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
