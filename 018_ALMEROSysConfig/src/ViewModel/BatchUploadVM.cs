/*
 * View model for a window that uploads dish images in bulk from a folder the user picks. The
 * folder path is held in FilePath, and CheckData tests every file in it against the size limit and
 * the dish numbers known to the service. Only if no file fails does UploadFileFun read the image
 * files into a DishModel and send it. While the upload runs, a mask covers the window and input is
 * disabled, and the normal state comes back on both outcomes. Closing is signalled through the
 * MvvmLight messenger, not by touching the view.
 */
using ALMERO.Common;
using ALMERO.Services;
using ALMERO.SvcModel.Food;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MarketingManagement.ChildWindow;
using MELREVIO.Server.Common.Utils;
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;

namespace ALMERO.SysConfig.ViewModel
{
    /// <summary>
    /// The window reads its look from MaskVisibility, MainOpacity and IsMainEnabled, which are only
    /// set together by SetNoramlState and SetLoadingState.
    /// </summary>
    public class BatchUploadVM : BaseViewModel
    {

        #region 定义
        private RelayCommand _selectFileCommand;
        private RelayCommand _uploadFileCommand;
        private RelayCommand _cancelCommand;


        /// <summary>
        /// Shown to the user as feedback; holds the per-file check errors or the upload failure
        /// text, and is cleared when a new folder is chosen.
        /// </summary>
        private string _result = string.Empty;
        private string _filePath;
        /// <summary>
        /// Set to true only after a successful upload, just before the close message is sent.
        /// </summary>
        public bool flag = false;

        private double _opacity;
        public double MainOpacity
        {
            get => _opacity;
            set
            {
                _opacity = value;
                RaisePropertyChanged("MainOpacity");
            }
        }
        private bool _isMainEnabled;
        public bool IsMainEnabled
        {
            get => _isMainEnabled;
            set
            {
                _isMainEnabled = value;
                RaisePropertyChanged("IsMainEnabled");
            }
        }
        private System.Windows.Visibility _maskVisibility;

        /// <summary>
        /// Starts with the mask hidden, full opacity and input enabled.
        /// </summary>
        public BatchUploadVM()
        {
            SetNoramlState();
        }
        private void SetNoramlState()
        {
            MaskVisibility = System.Windows.Visibility.Collapsed;
            MainOpacity = 1.0;
            IsMainEnabled = true;
        }

        /// <summary>
        /// An opacity of 0.1 dims the main content behind the visible mask while input is off.
        /// </summary>
        private void SetLoadingState()
        {
            MaskVisibility = System.Windows.Visibility.Visible;
            MainOpacity = 0.1;
            IsMainEnabled = false;
        }
        public System.Windows.Visibility MaskVisibility
        {
            get => _maskVisibility;
            set
            {
                _maskVisibility = value;
                RaisePropertyChanged("MaskVisibility");
            }
        }

        #endregion

        #region 选择文件
        /// <summary>
        /// 选择文件
        /// </summary>
        public RelayCommand SelectFileCommand
        {
            get
            {
                // The command is built on first access and the same instance is returned after
                // that.
                if (_selectFileCommand == null)
                {
                    _selectFileCommand = new RelayCommand((o) =>
                    {
                        this.SelectFileFun();
                    });
                }
                return _selectFileCommand;
            }
        }

        /// <summary>
        /// Opens a folder picker with no new-folder button; FilePath and Result change only when
        /// the user confirms with OK, so cancelling keeps the previous folder.
        /// </summary>
        public void SelectFileFun()
        {
            var originPath = "";
            System.Windows.Forms.FolderBrowserDialog folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowser.ShowNewFolderButton = false;
            //设置初始目录
            if (originPath != "")
            {
                folderBrowser.SelectedPath = originPath;
            }
            if (folderBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FilePath = folderBrowser.SelectedPath;
                this.Result = string.Empty;
            }
        }


        #endregion
        #region 上传菜品图片
        /// <summary>
        /// 上传菜品图片
        /// </summary>
        public RelayCommand UploadFileCommand
        {
            get
            {
                if (_uploadFileCommand == null)
                {
                    _uploadFileCommand = new RelayCommand((o) =>
                    {
                        this.UploadFileFun();
                    });
                }
                return _uploadFileCommand;
            }
        }

        private void UploadFileFun()
        {
            try
            {
                // A blank or whitespace path stops here, before any file or service access.
                if (string.IsNullOrWhiteSpace(FilePath))
                {
                    NotificationShow.ShowWarningBox("文件路劲不能为空!");
                    return;
                }
                // CheckData writes its own error text into Result, so a failed check just returns.
                if (!CheckData())
                {
                    return;
                }

                // Invoke runs the delegate on the UI thread and waits for it, so the service call
                // and the state changes around it run in order on that thread.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    this.SetLoadingState();
                    // Only FilesList and HotelCode carry data; every other dish field is sent as
                    // null.
                    if (ServiceConnect.SysConnect.UploadDishImage(new DishModel()
                    {
                        FilesList = GetFiles(this.FilePath),
                        HotelCode = Common.User.GetUser().HotelCode,
                        Price = null,
                        SerialNo = null,
                        Costprice = null,
                        IsDiscount = null,
                        IsGiving = null,
                        IsOutwarehouse = null,
                        OutNumber = null,
                        DishTaste = null,
                        MemberPrice = null,
                        Recommendation = null
                    }))
                    {
                        // The normal state is restored before the success box is shown and the
                        // window is asked to close.
                        this.SetNoramlState();
                        NotificationShow.ShowSuccessBox("上传成功!");
                        flag = true;
                        CloseWindowFunc();
                    }
                    else
                    {
                        // On failure the window stays open and shows the message in Result, so the
                        // user can retry.
                        this.SetNoramlState();
                        this.Result = string.Format("上传失败！");
                    }
                }));
            }
            catch (Exception ex)
            {          
                throw;
            }

        }

        /// <summary>
        /// Reads every file in the folder whose lowercased name ends in .gif, .jpg or .png, so
        /// "A1.JPG" is kept as "a1.jpg"; other files are skipped. Each match becomes one entry
        /// holding that lowercased name and the file's full bytes.
        /// </summary>
        public static List<DishImageFilesModel> GetFiles(string filePath)
        {
            DirectoryInfo TheFolder = new DirectoryInfo(filePath);
            var fiList = TheFolder.GetFiles();
            List<DishImageFilesModel> returnList = new List<DishImageFilesModel>();
            for (int i = 0; i < fiList.Length; i++)
            {
                DishImageFilesModel fileInfo = new DishImageFilesModel();
                string str = fiList[i].Name.ToLower();
                if (str.EndsWith(".gif") || str.EndsWith(".jpg") || str.EndsWith(".png"))
                {
                    fileInfo.ImageName = str;
                    System.IO.StreamReader r = new System.IO.StreamReader(fiList[i].FullName, System.Text.Encoding.Default);
                    fileInfo.ImageFiles = File.ReadAllBytes(fiList[i].FullName);
                    r.Close();
                    returnList.Add(fileInfo);
                }
            }
            return returnList;
        }

        /// <summary>
        /// Returns true only when no file reported a problem; otherwise it joins every file's
        /// messages into Result and returns false. The dish list is fetched once, before the loop,
        /// and reused for every file.
        /// </summary>
        private bool CheckData()
        {
            var isCheck = false;
            var nameList = Utils.GetFiles(FilePath);
            var strList = new StringBuilder();
            // IsDelete = 0 limits the lookup to dishes that are not deleted, and IsHitShelve =
            // null sets no condition on shelving.
            var allDish = ServiceConnect.SysConnect.SearchBaseDishInfo(new ALMERO.SvcModel.Food.BaseDishInfoModel() { IsDelete = 0, IsHitShelve = null });
            foreach (var item in nameList)
            {
                // Each file's message starts with a failure prefix and its name; a reason is added
                // for each check that fails.
                string result = string.Format("上传失败：\n图片名称:{0},", item);
                var str = new StringBuilder(result);
                byte[] imgBytearry = null;
                var dir = FilePath + "\\" + item;
                if (File.Exists(dir))
                {
                    System.IO.StreamReader r = new System.IO.StreamReader(dir, System.Text.Encoding.Default);
                    imgBytearry = File.ReadAllBytes(dir);
                    r.Close();
                }
                // 52250 bytes is the size limit; a 60000-byte file gets the size advice added but
                // is still checked for its dish number.
                if (imgBytearry.Length > 52250)
                {
                    str.Append("大小建议为50kb以内!");
                }
                // The name is cut at its last dot, so "A001.jpg" gives "A001" and "a.b.png" gives
                // "a.b", which must equal a DishNumber exactly.
                var intIndex = item.LastIndexOf(".");
                var dishNumber = item.Substring(0, intIndex);
                if (allDish.Where(x => x.DishNumber == dishNumber).ToList().Count <= 0)
                {
                    str.Append("图片名称未找到菜品编码!");
                }
                // The message is kept only if a reason was added after the prefix, so files that
                // pass leave nothing in the list.
                if (str.ToString() != result)
                {
                    strList.Append(str);
                }
            }
            if (strList.ToString() == string.Empty)
            {
                isCheck = true;
            }
            else
            {
                Result = strList.ToString();
                isCheck = false;
            }
            return isCheck;
        }

        public string Result
        {
            get => _result;
            set
            {
                _result = value;
                RaisePropertyChanged("Result");
            }
        }

        #endregion

        #region 取消

        /// <summary>
        /// 取消
        /// </summary>
        public RelayCommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                {
                    _cancelCommand = new RelayCommand((o) =>
                    {
                        this.CancelFunc();
                    });
                }
                return _cancelCommand;
            }
        }

        /// <summary>
        /// Broadcasts this view model to recipients registered for BatchUploadVM messages, then
        /// queues a reset to the normal state on the UI thread without waiting for it.
        /// </summary>
        public void CancelFunc()
        {
            Messenger.Default.Send<BatchUploadVM>(this);
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.SetNoramlState();
            }));
        }
        private void CloseWindowFunc()
        {
            // The second type argument limits delivery to recipients of type BatchUploadView.
            Messenger.Default.Send<BatchUploadVM, BatchUploadView>(this);
        }
        #endregion

        #region 文件名
        /// <summary>
        /// 文件名
        /// </summary>
        public string FilePath
        {
            // Set by the folder picker; both the check and the upload read files from this
            // directory.
            get => _filePath;
            set
            {
                _filePath = value;
                RaisePropertyChanged("FilePath");
            }
        }


        #endregion
    }
}
