/*
 * Adds a separate success flag, result text and remark for the third-party call to the base
 * fields, plus order numbers and a check-in time.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELREVIO.Server.Models.Response
{
    /// <summary>
    /// 步骤二： jte平台校验和请求第三方平台响应
    /// </summary>
    [DataContract][Serializable]
    public class CheckInResponse: BaseResponse
    {
        [DataMember()]
        public List<String> OrderNoList { set; get; }

        [DataMember()]
        public string RelaCode { set; get; }

        [DataMember()]
        public bool ThirdIsSuceess { set; get; }

        [DataMember()]
        public string ThridResult { set; get; }

        /// <summary>
        /// Nullable, so a missing check-in time stays distinct from a default date.
        /// </summary>
        [DataMember()]
        public DateTime? CheckinTime { set; get; }

        [DataMember()]
        public string ThirdRemark { set; get; }
    }
}
