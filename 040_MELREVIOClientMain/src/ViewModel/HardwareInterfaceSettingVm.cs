/*
 * Backs the hardware interface settings screen. The constructor fills the reader-brand,
 * serial-port and delay choice lists, makes sure some keys exist in local configuration, and maps
 * the stored strings back onto the selections. SaveSettings writes the selections back as codes,
 * "1"/"0" flags and blank strings for placeholders. When the lock interface is enabled,
 * DownloadInterfaceFile walks the distinct interface codes of the server's rooms and asks before
 * replacing a local copy. It has the server fetch missing files from the web, then downloads each
 * as a zip into the LockReader folder, where it is unpacked into a folder named after the code and
 * the zip is deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using Common;
using Common.ViewModelBase;
using Common.ShowWindow;
using Model.UserModels;
using System.Collections.ObjectModel;
using MELREVIO.Client.Services;

// ReSharper disable once CheckNamespace
namespace MELREVIO.Client.Main.ViewModel
{
    /// <summary>
    /// State lives in bindable properties that raise change notifications; the constructor loads
    /// them from local configuration and SaveSettings writes them back.
    /// </summary>
    public class HardwareInterfaceSettingVm : BaseViewModel
    {
        /// <summary>
        /// Created at declaration so the constructor can Clear and refill them through the
        /// properties without a null check.
        /// </summary>
        private ObservableCollection<BrandModel> _idReaderList = new ObservableCollection<BrandModel>();
        private ObservableCollection<BrandModel> _memberReaderList = new ObservableCollection<BrandModel>();

        /// <summary>
        /// Replaced in the constructor by a lookup that yields null when the stored code is not in
        /// the list; SaveSettings treats null as an empty code.
        /// </summary>
        private BrandModel _selectIdReaderType = new BrandModel();
        private BrandModel _selectMemberReaderType = new BrandModel();

        private string doorBrandType;
        /// <summary>
        /// Static, so it is set before the instance initializer below builds saveFilePath from it.
        /// </summary>
        private static string clientPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
        /// <summary>
        /// Downloaded zips land directly in this folder and each unzips into a subfolder named
        /// after its interface code; DownloadInterfaceFile checks that subfolder to tell whether a
        /// copy is already local.
        /// </summary>
        private string saveFilePath = clientPath + "LockReader\\";

        /// <summary>
        /// 构造函数1
        /// </summary>
        public HardwareInterfaceSettingVm()
        {
            IdReaderList.Clear();
            // The placeholder entry carries an empty BrandCode, so an empty stored reader type
            // selects it and saving it writes an empty code.
            IdReaderList.Add(new BrandModel() { BrandChineseName = "请选择", BrandCode = "" });
            IdReaderList.Add(new BrandModel() { BrandChineseName = Constants.IdReaderTypePt, BrandCode = "IdPuTian" });
            IdReaderList.Add(new BrandModel() { BrandChineseName = Constants.IdReaderTypeHs, BrandCode = "IdHuaShi" });
            IdReaderList.Add(new BrandModel() { BrandChineseName = Constants.IdReaderTypeGt, BrandCode = "IdGuoTeng" });
            IdReaderList.Add(new BrandModel() { BrandChineseName = Constants.IdReaderTypeXzx, BrandCode = "IdXingZhongxing" });
            IdReaderList.Add(new BrandModel() { BrandChineseName = Constants.IdReaderTypeSd, BrandCode = "IdShengDun" });
            IdReaderList.Add(new BrandModel() { BrandChineseName = Constants.IdReaderTypeJl, BrandCode = "IdJinlun" });
            IdReaderList.Add(new BrandModel() { BrandChineseName = Constants.IdReaderTypeHx, BrandCode = "IdHuaXu" });
            IdReaderList.Add(new BrandModel() { BrandChineseName = Constants.IdReaderTypeSsFinger, BrandCode = "IdShenSiFinger" });
            IdReaderList.Add(new BrandModel() { BrandChineseName = Constants.IdReaderTypeSs, BrandCode = "IdShengSi" });
            IdReaderList.Add(new BrandModel() { BrandChineseName = Constants.IdReaderTypeZa, BrandCode = "IdZhongAn" });
            IdReaderList.Add(new BrandModel() { BrandChineseName = Constants.IdReaderTypeAVA6, BrandCode = "IdAVA6" });
            IdReaderList.Add(new BrandModel() { BrandChineseName = Constants.IdReaderTypeSdICR100U, BrandCode = "IdShengDunICR100U" });
            IdReaderList.Add(new BrandModel() { BrandChineseName = Constants.IdReaderTypeDRPassport, BrandCode = "IdDRPassport" });
            IdReaderList.Add(new BrandModel() { BrandChineseName = Constants.IdReaderTypeQ2S, BrandCode = "IdQ2S" });

            //宾客读卡器类型
            MemberReaderList.Clear();
            MemberReaderList.Add(new BrandModel() { BrandChineseName = "请选择", BrandCode = "" });
            MemberReaderList.Add(new BrandModel() { BrandChineseName = Constants.MemberReaderTypeMhR310, BrandCode = "MemMhURDR310" });
            MemberReaderList.Add(new BrandModel() { BrandChineseName = Constants.MemberReaderTypeMhR330, BrandCode = "MemMtURDR330" });
            MemberReaderList.Add(new BrandModel() { BrandChineseName = Constants.MemberReaderTypeKRF35, BrandCode = "MemKRF35" });
            MemberReaderList.Add(new BrandModel() { BrandChineseName = Constants.MemberReaderTypeMHR100, BrandCode = "MemRd100" });
            MemberReaderList.Add(new BrandModel() { BrandChineseName = Constants.MemberReaderTypeMHR010, BrandCode = "MemRd010" });
            MemberReaderList.Add(new BrandModel() { BrandChineseName = Constants.MemberReaderTypeInter, BrandCode = "MemberWired" });
            MemberReaderList.Add(new BrandModel() { BrandChineseName = Constants.MemberReaderTypeQ2S, BrandCode = "MemQ2S" });

            // Stored codes are trimmed before the exact-match lookup, and a code matching no entry
            // leaves the selection null rather than on the placeholder. Example: stored "IdQ2S "
            // trims to "IdQ2S" and selects that entry, while an unknown code selects nothing.
            string selectIdTypeCode = LocalConfigProperties.GetLocalSettingIdReaderType().Trim();
            SelectIdReaderType = IdReaderList.FirstOrDefault(x => x.BrandCode == selectIdTypeCode);
            string selectMemeberTypeCode = LocalConfigProperties.GetLocalSettingMemberReaderType().Trim();
            SelectMemberReaderType = MemberReaderList.FirstOrDefault(x => x.BrandCode == selectMemeberTypeCode);

            //串口选择集合的初始化
            ComList.Clear();
            // The placeholder sits first and is turned into an empty string on save, so it never
            // reaches configuration as a port name.
            ComList.Add("请选择");
            ComList.Add(Constants.SerialCom1);
            ComList.Add(Constants.SerialCom2);
            ComList.Add(Constants.SerialCom3);
            ComList.Add(Constants.SerialCom4);
            ComList.Add(Constants.SerialCom5);


            //时间选择
            TimesList.Clear();
            // Times holds one of these strings; the constructor uses "3" when the stored value is
            // not among them.
            TimesList.Add("1");
            TimesList.Add("2");
            TimesList.Add("3");


            //如果本地没有数据 则创建
            bool isReaderMember = LocalConfigProperties.IsExistKey("LocalSetting.IsReaderMember");
            bool isRingPhone = LocalConfigProperties.IsExistKey("LocalSetting.IsRingPhone");
            bool isNavigation = LocalConfigProperties.IsExistKey("LocalSetting.Time");
            bool isAutoReader = LocalConfigProperties.IsExistKey("LocalSetting.AutoReader");

            if (!isReaderMember)
            {
                LocalConfigProperties.InsertProperties("LocalSetting.IsReaderMember");
            }
            if (!isRingPhone)
            {
                LocalConfigProperties.InsertProperties("LocalSetting.IsRingPhone");
            }
            if (!isNavigation)
            {
                LocalConfigProperties.InsertProperties("LocalSetting.Time");
            }
            if (!isAutoReader)
            {
                LocalConfigProperties.InsertProperties("LocalSetting.AutoReader");
                LocalConfigProperties.SetValue("LocalSetting.AutoReader", "1");
            }
            // A stored port that is not exactly one of ComList's entries after trimming shows the
            // placeholder instead. Example: an empty or unlisted stored port displays the
            // placeholder, which SaveSettings writes back as an empty string.
            IdCom = ComList.FirstOrDefault(x => x == LocalConfigProperties.GetLocalSettingIdReaderCom().Trim()) == null ? "请选择" : ComList.FirstOrDefault(x => x == LocalConfigProperties.GetLocalSettingIdReaderCom().Trim());
            MemberCom = ComList.FirstOrDefault(x => x == LocalConfigProperties.GetLocalSettingMemberReaderCom().Trim()) == null ? "请选择" : ComList.FirstOrDefault(x => x == LocalConfigProperties.GetLocalSettingMemberReaderCom().Trim());
            // Same pattern with a default of "3": stored "2" gives "2", while stored "5" or an
            // empty value gives "3".
            Times = TimesList.FirstOrDefault(x => x == LocalConfigProperties.GetLocalSettingTime().Trim()) == null ? "3" : TimesList.FirstOrDefault(x => x == LocalConfigProperties.GetLocalSettingTime().Trim());


            string lockerIsActived = LocalConfigProperties.GetLocalSettingLockerIsActived();
            string isReaderMemberStr = LocalConfigProperties.GetLocalSettingIsReaderMember();
            string isRingPhoneStr = LocalConfigProperties.GetLocalSettingIsRingPhone();
            string isAutoReaderStr = LocalConfigProperties.GetLocalSettingAutoReader();

            // Only the exact string "1" turns a flag on; "0", empty or any other text reads as
            // false, matching the "1"/"0" strings SaveSettings writes.
            IsReaderMember = isReaderMemberStr == "1" ? true : false;
            IsRingPhone = isRingPhoneStr == "1" ? true : false;
            IsAutoReader = isAutoReaderStr == "1" ? true : false;
            if (lockerIsActived == "1")
                IsActived = true;
            else
                IsActived = false;
        }

        /// <summary>
        /// Writes the settings back as strings: reader types as their BrandCode, empty when nothing
        /// or the placeholder is selected; ports with the placeholder turned into an empty string;
        /// flags as "1" or "0"; and Times unchanged. Example: with the placeholder ID port chosen
        /// and the lock interface enabled, IdReaderCom is stored as "" and LockerIsActived as "1".
        /// </summary>
        public void SaveSettings()
        {
            string idKey = "";
            string memberKey = "";
            // The constructor's FirstOrDefault can leave a selection null when the stored code
            // matched nothing, so null is saved as an empty code.
            if (SelectIdReaderType != null)
            {
                idKey = SelectIdReaderType.BrandCode;
            }
            if (SelectMemberReaderType != null)
            {
                memberKey = SelectMemberReaderType.BrandCode;
            }
            string lockerIsActivedStr;
            if (IsActived)
            {
                lockerIsActivedStr = "1";
            }
            else
            {
                lockerIsActivedStr = "0";
            }

            string isReaderMemberStr = IsReaderMember ? "1" : "0";
            string isRingPhoneStr = IsRingPhone ? "1" : "0";
            string timesStr = Times;
            string isAutoReaderStr = IsAutoReader ? "1" : "0";
            LocalConfigProperties.SetValue("LocalSetting.IdReaderType", idKey);
            LocalConfigProperties.SetValue("LocalSetting.MemberReaderType", memberKey);
            LocalConfigProperties.SetValue("LocalSetting.IdReaderCom", IdCom == "请选择" ? "" : IdCom);
            LocalConfigProperties.SetValue("LocalSetting.MemberReaderCom", MemberCom == "请选择" ? "" : MemberCom);
            LocalConfigProperties.SetValue("LocalSetting.LockerIsActived", lockerIsActivedStr);
            LocalConfigProperties.SetValue("LocalSetting.IsReaderMember", isReaderMemberStr);
            LocalConfigProperties.SetValue("LocalSetting.IsRingPhone", isRingPhoneStr);
            LocalConfigProperties.SetValue("LocalSetting.Time", timesStr);
            LocalConfigProperties.SetValue("LocalSetting.AutoReader", isAutoReaderStr);
        }



        /// <summary>
        /// 执行批处理文件
        /// </summary>
        private void ExcBat()
        {
            var runPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            var phonicOcxFile = runPath + "phonic_usb.ocx";
            var batPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase.ToString() + "setup.bat";
            var command = @"%windir%\system32\regsvr32     " + @"""" + phonicOcxFile + @"""";
            /*新建批处理文件*/
            File.WriteAllLines(batPath, new[] { command }, Encoding.Default);

            /*新建Process类型，并调入批处理文件执行*/
            var proc = new System.Diagnostics.Process()
            {
                StartInfo = { FileName = batPath, UseShellExecute = false, CreateNoWindow = true }
            };
            proc.Start();
            proc.WaitForExit();
        }

        #region 字符编码转换

        private static void ConvertFileEncoding(string sourceFile, string destFile, Encoding targetEncoding)
        {
            destFile = string.IsNullOrEmpty(destFile) ? sourceFile : destFile;
            File.WriteAllText(destFile,
                              File.ReadAllText(sourceFile, Encoding.Default),
                              targetEncoding);
        }

        #endregion

        /// <summary>
        /// Returns Constants.SUCCESS when the lock interface is disabled or every code was handled.
        /// It returns "0" as soon as the user declines to re-download an existing copy, the
        /// server's error string as soon as the server fails to fetch a file from the web, or a
        /// retry message if any local download failed.
        /// </summary>
        public string DownloadInterfaceFile()
        {
            string returnMsg = Constants.SUCCESS;
            if (IsActived)
            {

                // An empty TRRoom is passed as the search template, and the resulting rooms are
                // then checked and grouped by their interface code.
                List<Server.Models.Room.TRRoom> roomList = ServiceConnect.RoomConnect.SearchRRoom(new Server.Models.Room.TRRoom()).ToList();
                List<Server.Models.Room.TRRoom> roomNot = roomList.Where(x => string.IsNullOrWhiteSpace(x.InterfaceCode)).ToList();
                // If no room carries a non-blank interface code there is nothing to download, so
                // the caller gets a prompt to configure lock models instead of SUCCESS.
                if (roomList.Count == roomNot.Count)
                {
                    returnMsg = "请输入相关门锁型号配置信息";
                    return returnMsg;
                }
                // Keeps the first room of each distinct InterfaceCode so each lock interface is
                // fetched once. Example: codes A, A, blank and B give three groups, A, blank and
                // B, and the blank one is skipped in the loop.
                List<Server.Models.Room.TRRoom> roomListDistinct = roomList.GroupBy(a => a.InterfaceCode).Select(g => g.First()).ToList();
                //询问本地是否有文件夹,如果有文件夹,校验文件夹内是否有文件
                if (roomListDistinct.Count > 0)
                {
                    foreach (var rTRoomInterface in roomListDistinct)
                    {
                        if (string.IsNullOrWhiteSpace(rTRoomInterface.InterfaceCode))
                            continue;
                        doorBrandType = rTRoomInterface.InterfaceCode;
                        // The unpacked folder, not the zip, marks a local copy, because the unzip
                        // step deletes the zip after extracting it.
                        if (Directory.Exists(Path.Combine(saveFilePath, rTRoomInterface.InterfaceCode)))
                        {
                            //文件存在,再询问需不需要重新下载
                            if (UMessageBox.Show(Constants.TOOLTIPTITLE, "门锁接口文件已存在,是否重新下载?") == true)
                            {
                                // A blank path from the server means the server lacks the file, so
                                // the server is first told to fetch it from the web; any reply
                                // other than SUCCESS is returned at once.
                                if (string.IsNullOrWhiteSpace(ServiceConnect.ProcessInterfaceDownloadConnect.CheckInterfaceFilePathInServer("1", rTRoomInterface.InterfaceCode)))
                                {
                                    string resultStr = ServiceConnect.ProcessInterfaceDownloadConnect.DownloadInterfaceFileFromWeb("1", rTRoomInterface.InterfaceCode);
                                    if (resultStr == Constants.SUCCESS)
                                    {
                                        //先下载门锁接口文件到服务器，然后再从服务器到本地
                                        if (!DownLoadAndCopyInterfaceFromServer("1", rTRoomInterface.InterfaceCode))
                                            returnMsg = "下载门锁接口失败,请重试";
                                    }
                                    else
                                    {
                                        returnMsg = resultStr;
                                        return resultStr;
                                    }
                                }
                                else
                                {
                                    //服务器存在文件,直接从服务器下载文件
                                    if (!DownLoadAndCopyInterfaceFromServer("1", rTRoomInterface.InterfaceCode))
                                        returnMsg = "下载门锁接口失败,请重试";
                                }
                            }
                            else
                            {
                                //不需要下载门锁接口文件,直接读取现存的门锁文件
                                returnMsg = "0";
                                // Returning here means any interface codes later in the loop are
                                // neither checked nor downloaded.
                                return returnMsg;
                            }
                        }
                        else
                        {
                            //文件不存在,询问服务器是否存在门锁接口文件

                            if (string.IsNullOrWhiteSpace(ServiceConnect.ProcessInterfaceDownloadConnect.CheckInterfaceFilePathInServer("1", rTRoomInterface.InterfaceCode)))
                            {
                                string resultStr = ServiceConnect.ProcessInterfaceDownloadConnect.DownloadInterfaceFileFromWeb("1", rTRoomInterface.InterfaceCode);
                                if (resultStr == Constants.SUCCESS)
                                {
                                    //先下载门锁接口文件到服务器，然后再从服务器到本地
                                    if (!DownLoadAndCopyInterfaceFromServer("1", rTRoomInterface.InterfaceCode))
                                        returnMsg = "下载门锁接口失败,请重试";
                                }
                                else
                                {
                                    returnMsg = resultStr;
                                    return resultStr;
                                }
                            }
                            else
                            {
                                //服务器存在文件,直接从服务器下载文件
                                if (!DownLoadAndCopyInterfaceFromServer("1", rTRoomInterface.InterfaceCode))
                                    returnMsg = "下载门锁接口失败,请重试";
                            }

                        }
                    }
                }
            }

            return returnMsg;
        }


        /// <summary>
        /// Asks the server for the file's download path and rewrites its host part to the
        /// configured web service IP and port. It then downloads the file to brandType plus ".zip"
        /// in the LockReader folder and unpacks it. Any exception from the path lookup, the
        /// download or the unzip yields false instead of propagating.
        /// </summary>
        private bool DownLoadAndCopyInterfaceFromServer(string equipmentType, string brandType)
        {
            bool result = true;
            try
            {
                string fPathStr =
                  ServiceConnect.HotelConnect.InterfaceDownloadServicePath(equipmentType, brandType);

                string ws_addr = Common.ConfigProperties.GetWebServiceIp();
                string ws_port = Common.ConfigProperties.GetWebServicePort();


                const string pattern = @"://.*?/";
                string replacement = string.Format(@"://{0}:{1}/", ws_addr, ws_port);


                string lol = Regex.Replace(fPathStr, pattern, replacement);
                WebClient wc = new WebClient();
                // The download finishes before the unzip and the return, so a failed download returns false.
                wc.DownloadFile(new Uri(lol),
                    Path.Combine(saveFilePath, brandType + ".zip"));
                // Calls the completion handler directly with the WebClient as user state, so the
                // handler's using block disposes the client after unzipping.
                wc_DownloadFileCompleted(wc, new AsyncCompletedEventArgs(null, false, wc));
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Unpacks every zip in the LockReader folder, not only the one just downloaded. Each goes
        /// into a folder named after the file without its last extension, and the zip is then
        /// deleted. Example: B1.zip extracts to a B1 folder and is removed.
        /// </summary>
        public void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Disposes the WebClient passed as user state once the work is done; a null user state
            // is permitted by using.
            using (e.UserState as WebClient)
            {
                DirectoryInfo excelFiles = new DirectoryInfo(saveFilePath);
                foreach (FileInfo fileInfo in excelFiles.GetFiles("*.zip"))
                {
                    if (fileInfo.FullName.EndsWith(".zip"))
                    {
                        // The folder name drops only the text after the last dot, so a file named
                        // x.v2.zip unpacks into a folder named x.v2.
                        UnZipFile(Path.Combine(saveFilePath, fileInfo.Name), Path.Combine(saveFilePath, fileInfo.Name.Substring(0, fileInfo.Name.LastIndexOf("."))));
                        // Deleting the zip leaves only the folder, which is what
                        // DownloadInterfaceFile tests for on later runs.
                        System.IO.File.Delete(Path.Combine(saveFilePath, fileInfo.Name));
                    }
                }
            }

        }


        /// <summary>
        /// Extracts with SharpZipLib's FastZip, using an events object with no handlers attached
        /// and an empty file filter.
        /// </summary>
        public static void UnZipFile(string zipFilePath, string targetDir)
        {
            ICSharpCode.SharpZipLib.Zip.FastZipEvents doNothing = new ICSharpCode.SharpZipLib.Zip.FastZipEvents();
            ICSharpCode.SharpZipLib.Zip.FastZip fastZip = new ICSharpCode.SharpZipLib.Zip.FastZip(doNothing);
            fastZip.ExtractZip(zipFilePath, targetDir, "");
        }

        #region 属性区
        /// <summary>
        /// 证件号读卡器类型
        /// </summary>
        public ObservableCollection<BrandModel> IdReaderList
        {
            get
            {
                return _idReaderList;
            }
            set
            {
                _idReaderList = value;
                RaisePropertyChanged("IdReaderList");
            }
        }

        /// <summary>
        /// 宾客卡号读卡器类型
        /// </summary>
        public ObservableCollection<BrandModel> MemberReaderList
        {
            get
            {
                return _memberReaderList;
            }
            set
            {
                _memberReaderList = value;
                RaisePropertyChanged("MemberReaderList");
            }
        }

        /// <summary>
        /// 选中的证件号读卡器类型
        /// </summary>
        public BrandModel SelectIdReaderType
        {
            get
            {
                return _selectIdReaderType;
            }
            set
            {
                _selectIdReaderType = value;
                RaisePropertyChanged("SelectIdReaderType");
            }
        }

        /// <summary>
        /// 选中的宾客卡号读卡器类型
        /// </summary>
        public BrandModel SelectMemberReaderType
        {
            get
            {
                return _selectMemberReaderType;
            }
            set
            {
                _selectMemberReaderType = value;
                RaisePropertyChanged("SelectMemberReaderType");
            }
        }

        /// <summary>
        /// 是否启用锁接口
        /// </summary>
        private bool _isActived;
        /// <summary>
        /// Read by DownloadInterfaceFile: when false, that method downloads nothing and returns
        /// SUCCESS. Saved as LockerIsActived.
        /// </summary>
        public bool IsActived
        {
            get { return _isActived; }
            set
            {
                _isActived = value;
                RaisePropertyChanged("IsActived");
            }
        }

        /// <summary>
        /// 是否读取宾客信息
        /// </summary>
        private bool _isReaderMember;
        public bool IsReaderMember
        {
            get { return _isReaderMember; }
            set
            {
                _isReaderMember = value;
                RaisePropertyChanged("IsReaderMember");
            }
        }

        /// <summary>
        /// 是否来电报屏
        /// </summary>
        private bool _isRingPhone;
        public bool IsRingPhone
        {
            get { return _isRingPhone; }
            set
            {
                _isRingPhone = value;
                RaisePropertyChanged("IsRingPhone");
            }
        }

        /// <summary>
        /// 是否使用地图导航
        /// </summary>
        private bool _isNavigation;
        public bool IsNavigation
        {
            get { return _isNavigation; }
            set
            {
                _isNavigation = value;
                RaisePropertyChanged("IsNavigation");
            }
        }

        /// <summary>
        /// 自动读卡
        /// </summary>
        private bool _isAutoReader = true;
        /// <summary>
        /// _isAutoReader starts true, but the constructor always overwrites it from configuration.
        /// </summary>
        public bool IsAutoReader
        {
            get { return _isAutoReader; }
            set
            {
                _isAutoReader = value;
                RaisePropertyChanged("IsAutoReader");
            }
        }

        /// <summary>
        /// Com口
        /// </summary>
        private ObservableCollection<string> _comList;

        /// <summary>
        /// Com口
        /// </summary>
        public ObservableCollection<string> ComList
        {
            // Created on first access, so the constructor's Clear and Add calls work before
            // anything assigns the list.
            get { return _comList ?? (_comList = new ObservableCollection<string>()); }
            set
            {
                _comList = value;
                RaisePropertyChanged("ComList");
            }
        }

        /// <summary>
        /// 证件号读卡器Com口
        /// </summary>
        private string _idCom;
        /// <summary>
		/// 证件号读卡器Com口
		/// </summary>
        public string IdCom
        {
            get { return _idCom; }
            set
            {
                _idCom = value;
                RaisePropertyChanged("IdCom");
            }
        }
        /// <summary>
		/// 宾客卡号读卡器Com口
		/// </summary>
        private string _memberCom;

        /// <summary>
		/// 宾客卡号读卡器Com口
		/// </summary>
        public string MemberCom
        {
            get { return _memberCom; }
            set
            {
                _memberCom = value;
                RaisePropertyChanged("MemberCom");
            }
        }

        private string _lockerCom;

        public string LockerCom
        {
            get { return _lockerCom; }
            set
            {
                _lockerCom = value;
                RaisePropertyChanged("LockerCom");
            }
        }
        private string _times;

        public string Times
        {
            get { return _times; }
            set
            {
                _times = value;
                RaisePropertyChanged("Times");
            }
        }
        private ObservableCollection<string> _timeslist;
        /// <summary>
        /// 导航延时
        /// </summary>
        public ObservableCollection<string> TimesList
        {
            // Created on first access like ComList; holds the choices "1" to "3" that Times is
            // matched against.
            get { return _timeslist ?? (_timeslist = new ObservableCollection<string>()); }
            set
            {
                _timeslist = value;
                RaisePropertyChanged("TimesList");
            }
        }
        #endregion
    }
}
