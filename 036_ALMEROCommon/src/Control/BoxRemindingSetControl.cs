/*
 * Plays the msg.wav notification sound from the File folder under the application base directory
 * when the caller passes "1".
 */
using System;
using System.IO;
using System.Media;

namespace ALMERO.Common.Control
{
    /// <summary>
    /// 消息提示设置类
    /// </summary>
    public class BoxRemindingSetControl
    {

        /// <summary>
        ///消息提醒
        /// </summary>
        public static void MsgTx(string isEnable)
        {
            SoundPlayer SpNotify = new SoundPlayer();
            string currentDirect = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\File\\msg.wav";
            try
            {
                // The file check runs before the flag is tested, so a missing msg.wav throws even
                // when isEnable is not "1".
                if (!File.Exists(currentDirect))
                {
                    throw new Exception("不存在消息提醒铃声msg.wav文件");

                }

                // Only the exact string "1" turns sound on; any other value, null included,
                // returns quietly after the file check.
                if (isEnable == "1")
                    ASyncPlayWAV(SpNotify, currentDirect);

            }
            catch (Exception)
            {
                throw;
            }
        }

        private static void ASyncPlayWAV(SoundPlayer sp, string wavFilePath)
        {
            try
            {
                sp.SoundLocation = wavFilePath;
                sp.LoadAsync();

                if (sp.IsLoadCompleted)
                    sp.Play();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
