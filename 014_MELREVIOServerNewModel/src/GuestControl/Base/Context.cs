/*
 * Holds the outcome of an operation as two plain strings, result and resMessage. Both stay null
 * until assigned, and nothing here limits their values.
 */
namespace MELREVIO.Server.NewModel.GuestControl.Base
{
    public class Context
    {
        #region Oparams
        /// <summary>
        /// 操作结果
        /// </summary>
        public string result
        {
            get;
            set;
        }
        #endregion

        #region Extend Oparams

        /// <summary>
        /// 消息提示
        /// </summary>
        public string resMessage
        {
            get;
            set;
        }
        #endregion
    }
}
