// 补写：首次提交缺少平板图片上传窗口的视图模型 UploadImagePackModel，按调用方（ChildWindow/UploadImagePackageDlg.xaml.cs：
// new UploadImagePackModel(this) 作 ViewModel/DataContext）写出。调用方只用到以窗口为参数的构造函数；
// 窗口的 XAML（FilePath、txtResult 两个文本框）不绑定任何命令，选包与上传（SysConnect.UploadImagePack）由哪个成员发起无从得知，故未写。
using ALMERO.SysConfig.ChildWindow;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SysConfig.ViewModel
{
    /// <summary>
    /// 平板图片包上传
    /// </summary>
    public class UploadImagePackModel : BaseViewModel
    {
        private readonly UploadImagePackageDlg _view;

        public UploadImagePackModel(UploadImagePackageDlg view)
        {
            _view = view;
        }
    }
}
