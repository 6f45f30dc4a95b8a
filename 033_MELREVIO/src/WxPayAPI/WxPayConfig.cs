namespace WxPayAPI
{
    /// <summary>
    /// 微信支付系统配置，用户改成自己的配置即可
    /// SUB_APPID和SUB_MCHID，如果是服务商模式则保留SUB_APPID和SUB_MCHID配置;如果不是服务商模式则将这两个配置置为空白。
    /// </summary>
    public class WxPayConfig 
    {
        /// <summary>
        /// 商户必要参数
        /// </summary>

        //绑定支付的APPID（必须配置）
        public static string APPID = "";
        //商户号（必须配置）
        public static string MCHID = "";
        //--特殊--服务商模式配置
        //子公司绑定的APPID
        public static string SUB_APPID = "";
        //子公司商户号
        public static string SUB_MCHID = "";
        //KEY
        public static string KEY = "";
        //公众帐号secert（仅JSAPI支付的时候需要配置）
        public static string APPSECRET = "";

        /// <summary>
        /// 商户门店相关参数，请在微信收银台下单接口文档里查看相关说明
        /// </summary>
        ///门店编号
        public static string STORE_ID = "";
        //门店名称
        public static string STORE_NAME = "";
        //门店所在地行政区划码
        public static string STORE_AREA = "";
        //门店详细地址
        public static string STORE_ADDR = "";
        
        /// <summary>
        /// 证书配置
        /// 商户可以在地址http://kf.qq.com/faq/140225Jviqmq150225jYryEv.html了解证书获取步骤
        /// 证书路径而需要在本地磁盘存放
        /// </summary>
        //证书路径,注意应该填写绝对路径（仅退款、撤销订单时需要）
        public static string SSLCERT_PATH = "";
        //证书密码（仅退款、撤销订单时需要）
        public static string SSLCERT_PASSWORD = "";

        /// <summary>
        /// 支付结果通知配置(测试环境支付结果回调页面)
        /// 可以在页面上配置，可以配置成标准的域名地址，但是微信回调的时候，会发起http请求，可能会耗费一定的时间导致微信端显示失败
        /// 为了保证页面能快速的响应微信请求，可以写自己服务器上回调处理类的绝对地址
        /// 示例：
        /// 1 直接域名：http://paysdk.weixin.qq.com/example/ResultNotifyPage.aspx
        /// </summary>
        //异步通知url，商户根据实际开发过程设定
        public static string NOTIFY_URL = "http://paysdk.weixin.qq.com/example/ResultNotifyPage.aspx";
        //商户系统后台机器IP
        public static string IP = "127.0.0.1";

        /// <summary>
        /// 代理设置
        /// </summary>
        //代理服务器
        public static string PROXY_URL = "http://10.152.18.220:8080";

        /// <summary>
        ///上报信息配置
        /// 0.关闭上报
        /// 1.仅错误出错上报
        /// 2.全量上报
        /// </summary>
        //测速上报等级，
        public static int REPORT_LEVENL = 1;

        /// <summary>
        /// 日志等级
        ///        0.不输出日志
        ///        1.只输出错误信息
        ///        2.输出错误和正常信息
        ///        3.输出错误信息、正常信息和调试信息-详细
        /// </summary>
        public static int LOG_LEVENL = 3;
    }
}
