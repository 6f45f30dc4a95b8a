/*
 * Generic result envelope that carries Code and Message, a string payload in data and a typed
 * Result list. Result is not initialized, so it stays null until assigned.
 */
using System.Collections.Generic;

namespace ALMERO.SvcModel.Wxdc.Base
{
    public class BaseRequestResponse<T>
    {
        /// <summary>
        /// 结果代码
        /// </summary>
        public int Code { get; set; }
        /// <summary>
        /// 结果消息
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// 返回数据
        /// </summary>
        public string data { get; set; }
        public List<T> Result
        {
            get;
            set;
        }
    }
    
}
