/*
 * Downloads mini-program QR code images for one business site of the user's hotel. The constructor
 * fills the site selector. On click, the site code picks the kind: rooms (type 0) for codes
 * starting with HOTEL, tables (type 1) for codes starting with DYYD. System parameters are checked
 * and one request entry is built per room or table. A save path is chosen, and the service's
 * Base64 results are written as .jpg files. The type and filePath fields carry the kind and the
 * folder from the click into UploadMiniProgram.
 */
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.Models.Room;
using MahApps.Metro.Controls;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using ALMERO.Common;
using ALMERO.Services;

namespace ALMERO.SysConfig.ChildWindow
{
    /// <summary>
    /// MiniProgramDownLoad.xaml 的交互逻辑
    /// </summary>
    public partial class MiniProgramDownLoad : MetroWindow
    {
        /// <summary>
        /// filePath holds the path picked in the save dialog; it is later used as the folder that
        /// every image is written into.
        /// </summary>
        private string filePath, fileName;

        /// <summary>
        /// 0 for rooms and 1 for tables; it is sent to the download service and picks the file name
        /// prefix.
        /// </summary>
        private int type;

        public MiniProgramDownLoad()
        {
            InitializeComponent();
            GetBusinessSite();
        }

        private void GetBusinessSite()
        {
            // Only sites with State 1 in the current user's hotel are listed, showing SiteName,
            // and the first one is preselected.
            var data = ServiceConnect.UserConnect.SelectAllBusinessSite(new BusinessSiteInfoModel { HotelCode = User.GetUser().HotelCode, State = 1 });
            source.ItemsSource = data;
            source.DisplayMemberPath = "SiteName";
            source.SelectedIndex = 0;
        }

        private void btn_Click(object sender, RoutedEventArgs e)
        {
            // The button stays disabled for the whole run and is re-enabled before each return.
            this.btn.IsEnabled = false;
            //下载小程序二维码
            var site = source.SelectedItem as BusinessSiteInfoModel;
            List<MiniProgramDataModel> miniDataList = new List<MiniProgramDataModel>();
            var sysPara = ServiceConnect.FrontConnect.SearchSysParameterForList(new SysParaModel() { HotelCode = User.GetSiteCode().HotelCode }).ToList();
            if (site.SiteCode.StartsWith("HOTEL"))//如果为客房，则传酒店代码
            {
                // For rooms the check covers every parameter of the hotel, so a blank
                // WX-DefaultLevel at any site blocks the download.
                if (sysPara.Where(x => x.Code == "WX-DefaultLevel" && string.IsNullOrWhiteSpace(x.FirstValue)).ToList().Any())
                {
                    NotificationShow.ShowWarningBox("该酒店下所有营业点的点单设置会员默认级别都不允许为空！");
                    this.btn.IsEnabled = true;
                    return;
                }
                if (sysPara.Where(x => x.Code == "WX-TableNo" && string.IsNullOrWhiteSpace(x.FirstValue)).ToList().Any())
                {
                    NotificationShow.ShowWarningBox("该酒店下所有营业点的点单设置默认桌台号都不允许为空！");
                    this.btn.IsEnabled = true;
                    return;
                }
                type = 0;
                // Rooms are looked up using the site code as the hotel code. Every entry carries
                // the QlyHotelCode of the first matching hotel.
                var room = ServiceConnect.HotelConnect.QueryRRoom(new TRRoom { HotelCode = site.SiteCode }).ToList();
                if (room.Any())
                {
                    var hotel = ServiceConnect.HotelConnect.SearchHotelList(new HHotel { HotelCode = site.SiteCode });
                    var qlyhotelcode = hotel.First().QlyHotelCode;
                    room.ForEach(x =>
                    {
                        miniDataList.Add(new MiniProgramDataModel
                        {
                            HotelCode = qlyhotelcode,
                            RoomNo = x.RoomNo,
                            RoomCode = x.RoomCode
                        });
                    });
                }
            }
            else if (site.SiteCode.StartsWith("DYYD"))//如果为店员营业点，则传店员营业点代码
            {
                // For tables only this site's WX-DefaultLevel is checked; a missing parameter does
                // not block.
                var pass = sysPara.Where(x => x.Code == "WX-DefaultLevel" && x.SiteCode == site.SiteCode).ToList();
                if (pass.Any() && string.IsNullOrWhiteSpace(pass.First().FirstValue))
                {
                    NotificationShow.ShowWarningBox($"{site.SiteName}点单设置会员默认级别不允许为空！");
                    this.btn.IsEnabled = true;
                    return;
                }
                type = 1;
                var table = ServiceConnect.SysConnect.SelectBaseTableInfo(new TableModel { SiteCode = site.SiteCode }).ToList();
                if (table.Any())
                {
                    // The hotel comes from the first table's HotelCode, and its QlyHotelCode is
                    // stamped on every table entry.
                    var hotel = ServiceConnect.HotelConnect.SearchHotelList(new HHotel { HotelCode = table.First().HotelCode });
                    var qlyhotelcode = hotel.First().QlyHotelCode;
                    table.ForEach(x =>
                    {
                        miniDataList.Add(new MiniProgramDataModel
                        {
                            SiteCode = x.SiteCode,
                            TableCode = x.TableCode,
                            HotelCode = qlyhotelcode,
                            TableNumber = x.TableNumber
                        });
                    });
                }
            }
            // The dialog is shown even when the list is empty, including for a site code with
            // neither prefix. An empty list, or cancelling the dialog, ends without any message.
            if (SetSavePath(site.SiteName))
            {
                if (miniDataList.Any())
                {
                    var downData = ServiceConnect.SysConnect.DownLoadMiniProgramCode(miniDataList, type);
                    if (downData.Any())
                    {
                        foreach (var item in downData)
                        {
                            // Each result carries a Base64 image and a name. For example, name T01
                            // with type 1 is saved as 桌台_T01.jpg inside filePath.
                            byte[] val = Convert.FromBase64String(item.miniProgramCode);
                            UploadMiniProgram(val, item.name);
                        }
                        NotificationShow.ShowSuccessBox("下载成功！");
                    }
                    else
                    {
                        NotificationShow.ShowErrorBox("下载失败！");
                    }
                }
            }
            this.btn.IsEnabled = true;
        }

        /// <summary>
        /// 设置保存路径
        /// </summary>
        /// <param name="fileName">文件名</param>
        public bool SetSavePath(string fileName)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.FileName = fileName;
            // FilterIndex is 1-based, so 2 preselects "All files". RestoreDirectory puts the
            // current directory back after the dialog closes.
            saveFileDialog.FilterIndex = 2;
            var result = saveFileDialog.ShowDialog();
            if (result == true)
            {
                filePath = saveFileDialog.FileName;
                fileName = saveFileDialog.SafeFileName;
                return true;
            }
            // Cancelling leaves filePath unchanged.
            return false;
        }

        private void UploadMiniProgram(byte[] array, string code)
        {
            if (array != null)
            {
                // The picked save path is treated as a folder and created when missing, so each
                // image goes inside it rather than into a single file.
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                string fileName = type == 0 ? "房间_" + code + ".jpg" : "桌台_" + code + ".jpg";
                // FileMode.Create overwrites an existing image with the same name.
                FileStream file = new FileStream(filePath + @"\" + fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                file.Write(array, 0, array.Count());
                file.Close();
            }
        }
    }
}
