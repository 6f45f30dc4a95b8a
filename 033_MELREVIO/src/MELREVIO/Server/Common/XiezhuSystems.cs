/*
 * Talks to a remote HTTP API for one hotel, using connection settings held in a XiezhuSystem
 * record. The record comes from the constructor or from init, which GetOpen calls. GetAccessToken
 * posts credentials to "/token" and saves "token_type access_token" to Key\{HotelCode}Token.txt
 * under the application base directory. OrdernotifyChange reads that file and sends its text as
 * the Authorization header, so a token must be fetched first. Otherwise opening the file throws,
 * and the error is logged and false is returned. Both calls do nothing and return false unless
 * TypeName equals XiezhuEnum.启用.
 */
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.XieZhu.Request;
using MELREVIO.Server.NewModel.XieZhu.Response;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace MELREVIO.Server.Common
{
    public class XiezhuSystems
    {
        /// <summary>
        /// Every call reads this record for credentials, base URL, hotel code and the enabled flag.
        /// It stays null after the parameterless constructor until init runs.
        /// </summary>
        private XiezhuSystem xzsystem;
        log4net.ILog u_log = log4net.LogManager.GetLogger(typeof(XiezhuSystem));
        public XiezhuSystems() { }
        public XiezhuSystems(XiezhuSystem xz)
        {
            xzsystem = xz;
        }
        /// <summary>
        /// Replaces the current settings with the record that Utils.getApiXiezhuSystem returns for
        /// the given hotel code.
        /// </summary>
        public void init(string hotelcode)
        {
            XiezhuSystem query = new XiezhuSystem();
            query.HotelCode = hotelcode;
            xzsystem = MELREVIO.Server.Common.Utils.Utils.getApiXiezhuSystem(query);
        }
        #region 协筑 
        /// <summary>
        /// 通道是否开启
        /// </summary>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        public bool GetOpen(string hotelcode)
        {
            bool isOpen = false;
            // Reloads the settings, so calling GetOpen also prepares this instance for the token
            // and notify calls.
            init(hotelcode);
            // Both IsOpen and a TypeName of 启用 are required.
            if (xzsystem.IsOpen)
            {
                if (xzsystem.TypeName == XiezhuEnum.启用.ToString())
                {
                    isOpen = true;
                }
            }
            return isOpen;
        }

        /// <summary>
        /// 获取令牌
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public bool GetAccessToken(AccessTokenReq req)
        {
            bool isOk = false;
            try
            {
                WebClient wc = new WebClient();
                if (xzsystem.TypeName == XiezhuEnum.启用.ToString())
                {
                    req.username = xzsystem.Username;
                    req.password = xzsystem.Password;
                    req.grant_type = "password";
                    // Values are joined into the body as-is, without URL encoding.
                    string content = "grant_type=" + req.grant_type + "&username=" + req.username + "&password=" + req.password;
                    byte[] buff = Encoding.UTF8.GetBytes(content);
                    wc.Headers.Add("Content-Type", "application/json");
                    wc.Headers.Add("charset", "utf-8");
                    byte[] buffer = wc.UploadData(xzsystem.Url + "/token", "POST", buff);
                    string response = Encoding.UTF8.GetString(buffer);
                    AccessTokenRes res = DeserializeJsonToObject<AccessTokenRes>(response);
                    // A blank token means failure. The same response is then read as an error
                    // object and logged as "error" or "error:description".
                    if (!string.IsNullOrWhiteSpace(res.access_token))
                    {
                        string mDirPath = AppDomain.CurrentDomain.BaseDirectory + "\\Key";
                        string mKeyPath = AppDomain.CurrentDomain.BaseDirectory + "\\Key\\" + xzsystem.HotelCode + "Token.txt";
                        if (!Directory.Exists(mDirPath))
                        {
                            Directory.CreateDirectory(mDirPath);
                        }
                        // FileMode.Create truncates an existing file, so each successful call
                        // replaces the hotel's previous token.
                        FileStream fs = new FileStream(mKeyPath, FileMode.Create);
                        // For example, token_type "bearer" and access_token "abc" are stored as
                        // "bearer abc", the exact text later sent as the header.
                        string writeData = res.token_type + " " + res.access_token;
                        byte[] w_byData = Encoding.UTF8.GetBytes(writeData);
                        fs.Write(w_byData, 0, w_byData.Length);
                        fs.Flush();
                        fs.Close();
                        isOk = true;
                    }
                    else
                    {
                        MELREVIO.Server.NewModel.XieZhu.Base.Error error = DeserializeJsonToObject<MELREVIO.Server.NewModel.XieZhu.Base.Error>(response);
                        u_log.Error(error.error + (string.IsNullOrEmpty(error.error_description) ? "" : (":" + error.error_description)));
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, including a null settings record, network errors or file errors, is
                // logged and reported as false.
                u_log.Error(ex.Message, ex);
            }
            return isOk;
        }

        /// <summary>
        /// 订单变更通知
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public bool OrdernotifyChange(List<OrdernotifyChangeReq> req)
        {
            bool isOk = false;
            try
            {
                WebClient wc = new WebClient();
                string accessToken = string.Empty;
                if (xzsystem.TypeName == XiezhuEnum.启用.ToString())
                {
                    // The whole list is serialized as one JSON array and sent in a single request.
                    string content = SerializeObject(req);
                    byte[] buff = Encoding.UTF8.GetBytes(content);
                    // The path must match the one GetAccessToken writes, since the file is keyed
                    // by the same HotelCode.
                    FileStream fs = new FileStream(AppDomain.CurrentDomain.BaseDirectory + "\\Key\\" + xzsystem.HotelCode + "Token.txt", FileMode.Open);
                    using (fs)
                    {
                        int length = (int)fs.Length;
                        byte[] r_byData = new byte[length];
                        fs.Read(r_byData, 0, length);
                        accessToken = Encoding.UTF8.GetString(r_byData);
                    }
                    fs.Close();
                    wc.Headers.Add("Authorization", accessToken);
                    wc.Headers.Add("Content-Type", "application/json");
                    wc.Headers.Add("charset", "utf-8");
                    byte[] buffer = wc.UploadData(xzsystem.Url + "/api/v1/pms/ordernotifychange", "POST", buff);
                    string response = Encoding.UTF8.GetString(buffer);
                    OrdernotifyChangeRes res = DeserializeJsonToObject<OrdernotifyChangeRes>(response);
                    // Success depends only on the response's Data flag. Otherwise its Message is
                    // logged.
                    if (res.Data)
                    {
                        isOk = true;
                    }
                    else
                    {
                        u_log.Error(res.Message);
                    }
                }

            }
            catch (Exception ex)
            {
                u_log.Error(ex.Message, ex);
            }
            return isOk;
        }

        #endregion
        /// <summary>
        /// 返回泛型对象.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T DeserializeJsonToObject<T>(string json) where T : class
        {
            JsonSerializer serializer = new JsonSerializer();
            StringReader sr = new StringReader(json);
            // The "as T" cast turns a result of the wrong type into null instead of throwing.
            return serializer.Deserialize(new JsonTextReader(sr), typeof(T)) as T;
        }

        /// <summary>
        /// 序列化对象
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static string SerializeObject(object o)
        {
            // Uses JsonConvert's default settings, so property names are written as declared on
            // the request models.
            return Newtonsoft.Json.JsonConvert.SerializeObject(o);
        }
    }
}
