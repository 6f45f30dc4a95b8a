/*
 * Edits the link record that matches the logged-in user's LinkCode, together with its logo.
 * Loading fetches the record, then fetches the logo bytes for table "t_h_link" and the record Id
 * and decodes them into LogImage. The upload and remove commands change the preview image and the
 * raw bytes in logimg together. Saving stores the record, broadcasts the preview image as a
 * LinkLogo message, shows a result message, and then stores logimg as the logo.
 */
using Common;
using Common.ViewModelBase;
using Common.Event;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Microsoft.Practices.Prism.Commands;
using Model.HotelModels;
using System;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.IO;

namespace LinkManagement.ViewModel {
    public class LinkInfoManagementVM : BaseViewModel {
        /// <summary>
        /// Raw logo bytes that are written on save. Null means there is no logo, and after a
        /// remove, null is what gets stored.
        /// </summary>
        private byte[] logimg=null;
        public BitmapImage LogImage { get { return _logImage; } set { _logImage = value; RaisePropertyChanged("LogImage"); } }
        private BitmapImage _logImage;
        private THLink _LinkInfo;
        public THLink LinkInfo
        {
            get { return _LinkInfo; }
            set
            {
                _LinkInfo = value; RaisePropertyChanged("LinkInfo");
            }
        }
        /// <summary>
        /// Any exception during decoding returns null. A null array also ends up as null, because
        /// creating the MemoryStream throws and is caught.
        /// </summary>
        public static BitmapImage ByteArrayToBitmapImage(byte[] bytearray)
        {
            BitmapImage objBitmapImage = null;

            try
            {
                objBitmapImage = new BitmapImage();

                objBitmapImage.BeginInit();
                objBitmapImage.StreamSource = new MemoryStream(bytearray);

                objBitmapImage.EndInit();
            }
            catch
            {
                objBitmapImage = null;
            }
            return objBitmapImage;
        }
        public LinkInfoManagementVM() { LoadLinkInfo(); }

        public void LoadLinkInfo() {
            // Takes the first matching link record, or null if none match. The current user object
            // must be a THUser, because the cast is not checked.
            LinkInfo = ServiceConnect.HotelConnect.SearchHLink(new THLink() { LinkCode = ((THUser)User.GetUser()).LinkCode }).FirstOrDefault();
            if (LinkInfo != null)
            {
                logimg = ServiceConnect.HotelConnect.SearchLinkLogo("t_h_link", LinkInfo.Id);
                // When no logo bytes come back, LogImage keeps its current value.
                if (logimg != null)
                {
                    LogImage = (ByteArrayToBitmapImage(logimg));
                }
            }
        }

        /// <summary>
        /// A new command is built on every read. CanExecSave always returns true.
        /// </summary>
        public DelegateCommand SaveCommand { get { return new DelegateCommand(ExecSave, CanExecSave); } }

        private void ExecSave()
        {
            // The message is sent and the logo is stored only after the record update succeeds. If
            // the update fails, neither the logo nor the message goes out.
            if (ServiceConnect.HotelConnect.UpdateHLink(LinkInfo))
            {
                Messenger.Default.Send(new LinkLogo { img = LogImage });
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "成功" });
                //更新会所照片
                ServiceConnect.HotelConnect.UpdateLinkLogo("t_h_link", LinkInfo.Id, logimg);
                }
            else
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "失败" });
        }

        private bool CanExecSave() { return true; }

        public ICommand UpLoadLogoCommand
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    var openFileDialog = new Microsoft.Win32.OpenFileDialog();
                    openFileDialog.Filter = "图片(*.jpg;*.png;*.gif;*.bmp;*.jpeg)|*.jpg;*.png;*.gif;*.bmp;*.jpeg";
                    // ShowDialog returns a nullable bool, which is cast here. Cancelling gives
                    // false, and then nothing changes.
                    bool result = (bool)openFileDialog.ShowDialog();
                    if (result)
                    {
                        string fileName = openFileDialog.FileName;

                        // The preview is loaded from the file path, while the saved bytes are read
                        // from the same file separately.
                        BitmapImage image =
                            new BitmapImage(new Uri(fileName));
                        LogImage = image;
                        logimg = File.ReadAllBytes(fileName);
                    }
                });
            }
        }
        
        public ICommand RemoveLogoCommand
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    // Both the preview and the bytes are cleared. The removal reaches the service
                    // only when Save runs.
                    LogImage = null;
                    logimg = null;
                });
            }
        }
    }
}
