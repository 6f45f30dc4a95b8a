/*
 * Provides static client helpers that mostly follow one path: check CacheHelper for a casheEnum
 * key, and on a miss query a ServiceConnect service with the logged-in user's hotel, then cache
 * the result with 480 as the lifetime argument. Later calls read the cached value until the entry
 * is gone. Image bytes from the hotel record become BitmapImage objects through one private
 * converter. The rest build a fixed list of nationalities, probe whether a file can be opened
 * exclusively, read a system constant, and look up a guest record to warn about a blacklisted
 * guest.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using MELREVIO.Server.Models.Hotel;
using Model;
using Model.Common;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;

namespace Common
{
    public class CommonFun
    {
        /// <summary>
        /// 获取酒店的LOGO
        /// </summary>
        /// <returns></returns>
        public static BitmapImage GetHotelLogo()
        {
            // The result starts as an empty BitmapImage so a hotel without logo bytes still gets a
            // non-null image; that empty image is what gets cached, so the service is not asked
            // again until the entry is gone.
            var bitmap = new BitmapImage();
            if (!CacheHelper.IsContains(casheEnum.HotelLogo))
            {
                string hotelCode = User.GetUser().HotelCode;
                // The hotel is looked up by the current user's HotelCode, and only the first match
                // is used.
                var thHotel = ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = hotelCode });
                byte[] image = thHotel.FirstOrDefault().HotelLogo;
                if (image != null)
                {
                    bitmap = Byte2BitmapImage(image);
                }
                // 480 is passed straight through as the cache lifetime argument, and its unit is
                // whatever CacheHelper uses.
                CacheHelper.Add(casheEnum.HotelLogo, bitmap, 480);
            }
            else
            {
                bitmap = CacheHelper.Get<BitmapImage>(casheEnum.HotelLogo);
            }
            return bitmap;
        }

        /// <summary>
        /// 获取酒店的二维码
        /// </summary>
        /// <returns></returns>
        public static BitmapImage GetHotelQR()
        {
            // Follows the same cache-or-fetch path as GetHotelLogo, but reads BarcodeLogo and
            // caches under the separate HotelQR key.
            var bitmap = new BitmapImage();
            if (!CacheHelper.IsContains(casheEnum.HotelQR))
            {
                string hotelCode = User.GetUser().HotelCode;
                var thHotel = ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = hotelCode });
                byte[] image = thHotel.FirstOrDefault().BarcodeLogo;
                if (image != null)
                {
                    bitmap = Byte2BitmapImage(image);
                }
                CacheHelper.Add(casheEnum.HotelQR, bitmap, 480);
            }
            else
            {
                bitmap = CacheHelper.Get<BitmapImage>(casheEnum.HotelQR);
            }
            return bitmap;
        }
        /// <summary>
        /// 将图片流转换为BitmapImage
        /// </summary>
        /// <param name="iamgeByte"></param>
        /// <returns></returns>
        private static BitmapImage Byte2BitmapImage(byte[] iamgeByte)
        {
            var bitmap = new BitmapImage();
            // The MemoryStream is not closed here because the BitmapImage keeps it as its
            // StreamSource.
            var ms = new MemoryStream(iamgeByte);
            ms.Seek(0, SeekOrigin.Begin);
            bitmap.BeginInit();
            bitmap.StreamSource = ms;
            bitmap.EndInit();
            return bitmap;
        }

        /// <summary>
        /// 初始化民族
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<NationInfo> InitNation()
        {
            // Builds a new collection on every call, with no caching: 58 entries whose NationId
            // strings run from "1" to "58" in list order, and the last two are catch-all
            // categories rather than single groups.
            return new ObservableCollection<NationInfo>
                       {
                             new NationInfo { Nation = "汉族", NationId = "1" }
                           , new NationInfo { Nation = "蒙古族", NationId = "2" }
                           , new NationInfo { Nation = "回族", NationId = "3" }
                           , new NationInfo { Nation = "藏族", NationId = "4" }
                           , new NationInfo { Nation = "维吾尔族", NationId = "5" }
                           , new NationInfo { Nation = "苗族", NationId = "6" }
                           , new NationInfo { Nation = "彝族", NationId = "7" }
                           , new NationInfo { Nation = "壮族", NationId = "8" }
                           , new NationInfo { Nation = "布依族", NationId = "9" }
                           , new NationInfo { Nation = "朝鲜族", NationId = "10" }
                           , new NationInfo { Nation = "满族", NationId = "11" }
                           , new NationInfo { Nation = "侗族", NationId = "12" }
                           , new NationInfo { Nation = "瑶族", NationId = "13" }
                           , new NationInfo { Nation = "白族", NationId = "14" }
                           , new NationInfo { Nation = "土家族", NationId = "15" }
                           , new NationInfo { Nation = "哈尼族", NationId = "16" }
                           , new NationInfo { Nation = "哈萨克族", NationId = "17" }
                           , new NationInfo { Nation = "傣族", NationId = "18" }
                           , new NationInfo { Nation = "黎族", NationId = "19" }
                           , new NationInfo { Nation = "傈僳族", NationId = "20" }
                           , new NationInfo { Nation = "佤族", NationId = "21" }
                           , new NationInfo { Nation = "畲族", NationId = "22" }
                           , new NationInfo { Nation = "高山族", NationId = "23" }
                           , new NationInfo { Nation = "拉祜族", NationId = "24" }
                           , new NationInfo { Nation = "水族", NationId = "25" }
                           , new NationInfo { Nation = "东乡族", NationId = "26" }
                           , new NationInfo { Nation = "纳西族", NationId = "27" }
                           , new NationInfo { Nation = "景颇族", NationId = "28" }
                           , new NationInfo { Nation = "柯尔克孜族", NationId = "29" }
                           , new NationInfo { Nation = "土族", NationId = "30" }
                           , new NationInfo { Nation = "达翰尔族", NationId = "31" }
                           , new NationInfo { Nation = "仫佬族", NationId = "32" }
                           , new NationInfo { Nation = "羌族", NationId = "33" }
                           , new NationInfo { Nation = "布朗族", NationId = "34" }
                           , new NationInfo { Nation = "撒拉族", NationId = "35" }
                           , new NationInfo { Nation = "毛南族", NationId = "36" }
                           , new NationInfo { Nation = "仡佬族", NationId = "37" }
                           , new NationInfo { Nation = "锡伯族", NationId = "38" }
                           , new NationInfo { Nation = "阿昌族", NationId = "39" }
                           , new NationInfo { Nation = "普米族", NationId = "40" }
                           , new NationInfo { Nation = "塔吉克族", NationId = "41" }
                           , new NationInfo { Nation = "怒族", NationId = "42" }
                           , new NationInfo { Nation = "乌孜别克族", NationId = "43" }
                           , new NationInfo { Nation = "俄罗斯族", NationId = "44" }
                           , new NationInfo { Nation = "鄂温克族", NationId = "45" }
                           , new NationInfo { Nation = "德昂族", NationId = "46" }
                           , new NationInfo { Nation = "保安族", NationId = "47" }
                           , new NationInfo { Nation = "裕固族", NationId = "48" }
                           , new NationInfo { Nation = "京族", NationId = "49" }
                           , new NationInfo { Nation = "塔塔尔族", NationId = "50" }
                           , new NationInfo { Nation = "独龙族", NationId = "51" }
                           , new NationInfo { Nation = "鄂伦春族", NationId = "52" }
                           , new NationInfo { Nation = "赫哲族", NationId = "53" }
                           , new NationInfo { Nation = "门巴族", NationId = "54" }
                           , new NationInfo { Nation = "珞巴族", NationId = "55" }
                           , new NationInfo { Nation = "基诺族", NationId = "56" }
                           , new NationInfo { Nation = "其他", NationId = "57" }
                           , new NationInfo { Nation = "外国血统中国籍人士", NationId = "58" }
                       };
        }

        /// <summary>
        /// 判断文件是否被使用
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool IsFileInUse(string fileName)
        {
            // inUse starts true and is cleared only after the exclusive open succeeds, so any
            // exception, including a missing file or a permissions error, reports the file as in
            // use.
            bool inUse = true;
            FileStream fs = null;
            try
            {
                // FileShare.None makes the open fail while another handle holds the file, and this
                // check relies on that failure.
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
                inUse = false;
            }
            catch
            {

            }
            finally
            {
                // The probe handle is closed at once so the check itself does not leave the file
                // locked.
                if (fs != null) fs.Close();
            }
            return inUse;//true表示正在使用,false没有使用  
        } 

        /// <summary>
        /// 获取单块门锁授权配置
        /// </summary>
        /// <returns></returns>
        public static int GetAuthorizedConfig()
        {
            // If the service call or the conversion throws, flag is still 0 and nothing has been
            // cached, so 0 is returned and the next call asks the service again.
            int flag = 0;

            try
            {
                if (!CacheHelper.IsContains(casheEnum.AuthorizedConfig))
                {
                    // The registration check is keyed by the hotel's QlyHotelCode rather than the
                    // user's HotelCode, and its result is converted to an int before caching.
                    flag = Convert.ToInt32(ServiceConnect.UserConnect.CheckAliOfflineRegistration(User.GetHotel().QlyHotelCode));
                    CacheHelper.Add(casheEnum.AuthorizedConfig, flag, 480);
                }
                else
                {
                    flag = CacheHelper.Get<int>(casheEnum.AuthorizedConfig);
                }
            }
            catch (Exception)
            {
                return flag;
            }

            return flag;
        }

        /// <summary>
        /// 获取团队门卡模版
        /// </summary>
        public static ObservableCollection<TUMaleModel> GetTeamMaleTemplate()
        {
            var list = new ObservableCollection<TUMaleModel>();
            if (!CacheHelper.IsContains(casheEnum.MaleModel))
            {
                list = ServiceConnect.UserConnect.SearchUMaleModel(new TUMaleModel());
                // Only a non-empty template list is cached, so an empty result is returned as is
                // and queried again on the next call.
                if (list.Count >0)
                {
                    CacheHelper.Add(casheEnum.MaleModel, list, 480);
                }

            }
            else
            {
                list = CacheHelper.Get<ObservableCollection<TUMaleModel>>(casheEnum.MaleModel);
            }
            return list;
        }


        /// <summary>
        /// 获取所有用户
        /// </summary>
        public static ObservableCollection<THUser> GetAllUserByHotel()
        {
            var thUsers = new ObservableCollection<THUser>();
            if (!CacheHelper.IsContains(casheEnum.HUser))
            {
                string hotelCode = User.GetUser().HotelCode;
                // Asks only for users of the current hotel whose IsPms is 1.
                thUsers = ServiceConnect.WareHouseConnect.SearchHUser(new THUser() { HotelCode = hotelCode, IsPms = 1 });
                // The logged-in user is appended when the service result lacks them, so the list
                // includes the current account even if it falls outside that filter, and the added
                // entry carries only HotelCode, UserId and Name.
                if (thUsers.Where(x => x.UserId == User.GetUser().UserId).FirstOrDefault() == null)
                {
                    HUser user = User.GetUser();
                    thUsers.Add(new THUser() { HotelCode = user.HotelCode, UserId = user.UserId, Name = user.Name });
                }
                // After that append the list holds at least one entry, so this check passes and
                // the list is cached.
                if (thUsers.Count > 0)
                {
                    CacheHelper.Add(casheEnum.HUser, thUsers, 480);
                }
            }
            else
            {
                thUsers = CacheHelper.Get<ObservableCollection<THUser>>(casheEnum.HUser);
            }
            return thUsers;
        } 

        // 补写：首次提交缺少以下两个成员，按调用方（003 CheckInNewVM 读身份证 idTimer_Elapsed）写出。
        // DisableGuestInfoReplace 照 038 StorageTimeFuntion.CheckGlobalSetting 读系统参数，"1" 为开启；参数代码无从得知，C_JZTHKRXX 为补写时所取。
        // AccurateSearchGuestInfo 按名字与调用处（读卡后、以证件号与手机号）写成按证件号（无则手机号）查客人档案，
        // 档案为黑名单时提示；原方法查到后还做什么无从得知。
        /// <summary>
        /// 是否禁止读卡信息替换主客人信息
        /// </summary>
        public static bool DisableGuestInfoReplace()
        {
            // The constant is fetched from the service on every call without caching, and only the
            // first match counts.
            THSysConstant constant = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "C_JZTHKRXX" }).FirstOrDefault();
            // Returns false when the constant is missing, and true only when FirstValue is exactly
            // "1", so any other text, such as "true" or " 1", gives false.
            return constant != null && constant.FirstValue == "1";
        }

        /// <summary>
        /// 按证件号、手机号精确查找客人档案
        /// </summary>
        public static void AccurateSearchGuestInfo(string certNo, string mobile)
        {
            // With both values blank there is nothing to search by, so the method returns without
            // calling the service.
            if (string.IsNullOrWhiteSpace(certNo) && string.IsNullOrWhiteSpace(mobile))
            {
                return;
            }
            // The certificate number takes precedence and the two values are never combined: a
            // non-blank certNo searches by certificate alone whatever the mobile holds, and mobile
            // is used only when certNo is blank.
            TUGuest query = string.IsNullOrWhiteSpace(certNo) ? new TUGuest { Mobile = mobile } : new TUGuest { CertNo = certNo };
            TUGuest guest = ServiceConnect.UserConnect.SearchUGuest(query).FirstOrDefault();
            // Only the first returned guest is checked: a message including BlackReason is raised
            // when Black is 1, and no result or any other Black value does nothing.
            if (guest != null && guest.Black == 1)
            {
                Event.CustomShowMessage.ShowMessage(null, new Event.EventHandlerArgs { Message = "该客人为黑名单客人：" + guest.BlackReason });
            }
        }
    }
}
