namespace ShareLib.Control
{
    /// <summary>
    /// Action codes carried in BaseMessage.Action. The prefix names sender and receiver: CL is
    /// client, SV is server and DV is device, so CLSV means client to server. Codes travel as
    /// decimal text and are parsed back with Convert.ToInt32, so each value must stay unique and
    /// identical on every peer. Requests are mostly followed by their response code, for example
    /// CLSV_REGISTER 4 and SVCL_REGISTER 5. WebSocketServerEP also generates CLSV_UNREGISTER itself
    /// when a client sends a close frame.
    /// </summary>
    public class ControlAction
    {
        /// <summary>
        /// 获取列表命令-客户->服务 
        /// </summary>
        public const int CLSV_GET_LIST = 0;
        /// <summary>
        /// 获取列表命令-服务->客户 
        /// </summary>
        public const int SVCL_GET_LIST = 1;
        /// <summary>
        /// 添加设备-服务->客户 
        /// </summary>
        public const int SVCL_ADD_DEVICE = 2;
        /// <summary>
        /// 删除设备-服务->客户 
        /// </summary>
        public const int SVCL_REMOVE_DEVICE = 3;

        /// <summary>
        /// 客户端向服务端注册 
        /// </summary>
        public const int CLSV_REGISTER = 4;
        /// <summary>
        /// 服务端响应客户端注册 
        /// </summary>
        public const int SVCL_REGISTER = 5;
        /// <summary>
        /// 客户端向服务端注销 
        /// </summary>
        public const int CLSV_UNREGISTER = 6;
        /// <summary>
        /// 服务端响应客户端注销 
        /// </summary>
        public const int SVCL_UNREGISTER = 7;
        /// <summary>
        /// 设备向服务端注册 
        /// </summary>
        public const int DVSV_REGISTER = 8;
        /// <summary>
        /// 服务端响应设备注册 
        /// </summary>
        public const int SVDV_REGISTER = 9;
        /// <summary>
        /// 设备向服务端注销 
        /// </summary>
        public const int DVSV_UNREGISTER = 10;
        /// <summary>
        /// 服务端响应设备注销 
        /// </summary>
        public const int SVDV_UNREGISTER = 11;

        /// <summary>
        /// 刷新列表-服务->客户 
        /// </summary>
        public const int SVCL_REFRESH = 12;

        /// <summary>
        /// 客户端向服务端观察设备
        /// </summary>
        public const int CLSV_START_OBSERVE = 13;
        /// <summary>
        /// 服务端响应客户端观察设备
        /// </summary>
        public const int SVCL_START_OBSERVE = 14;
        /// <summary>
        /// 服务端向设备发送观察请求
        /// </summary>
        public const int SVDV_START_OBSERVE = 15;
        /// <summary>
        /// 设备向服务端返回观察请求
        /// </summary>
        public const int DVSV_START_OBSERVE = 16;
        /// <summary>
        /// 客户端向服务端取消观察设备
        /// </summary>
        public const int CLSV_STOP_OBSERVE = 17;
        /// <summary>
        /// 服务端响应客户端取消观察设备
        /// </summary>
        public const int SVCL_STOP_OBSERVE = 18;
        /// <summary>
        /// 服务端向设备发送取消观察请求
        /// </summary>
        public const int SVDV_STOP_OBSERVE = 19;
        /// <summary>
        /// 设备向服务端返回取消观察请求
        /// </summary>
        public const int DVSV_STOP_OBSERVE = 20;
        /// <summary>
        /// 设备向服务端发送通知数据
        /// </summary>
        public const int DVSV_NOTIFY = 21;
        /// <summary>
        /// 服务器向客户端发送通知数据
        /// </summary>
        public const int SVCL_NOTIFY = 22;
        /// <summary>
        /// 客户端向服务端发送搜索设备操作
        /// </summary>
        public const int DVSV_SEARCH = 23;
        /// <summary>
        /// 服务端向终端发送搜索设备操作
        /// </summary>
        public const int SVDV_SEARCH = 24;

        /// <summary>
        /// 设备向服务端发送获取配置操作 
        /// </summary>
        public const int DVSV_GETCONFIG = 25;
        /// <summary>
        /// 服务端向设备发送获取配置操作 
        /// </summary>
        public const int SVDV_GETCONFIG = 26;

        /// <summary>
        /// 客户端重复登录，提示用户下线 
        /// </summary>
        public const int SVCL_DUPLICATE_LOGIN = 27;

    }
}
