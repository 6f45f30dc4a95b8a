/*
 * Credentials for requesting an access token: grant type, username and password. Each is stored in
 * a private field behind a public property that performs no checks. Runtime serialization driven
 * by [Serializable] copies the private fields, while property-based serializers see the public
 * names grant_type, username and password.
 */
using System;

namespace MELREVIO.Server.NewModel.XieZhu.Request
{
    /// <summary>
    /// Marks the type for runtime serialization, which walks the three private fields rather than
    /// the properties.
    /// </summary>
    [Serializable]
    public class AccessTokenReq
    {
        private string _grant_type;
        private string _username;
        private string _password;
        /// <summary>
        /// 类型
        /// </summary>
        public string grant_type
        {
            get
            {
                return _grant_type;
            }
            set
            {
                this._grant_type = value;
            }
        }
        /// <summary>
        /// 账号Id
        /// </summary>
        public string username
        {
            get
            {
                return _username;
            }
            set
            {
                this._username = value;
            }
        }
        /// <summary>
        /// 密钥
        /// </summary>
        public string password
        {
            get
            {
                return _password;
            }
            set
            {
                this._password = value;
            }
        }
    }
}
