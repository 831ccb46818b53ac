namespace PRIRONOR.Framework.LogManager
{

    /// <summary>
    /// 日志级别
    /// </summary>
    public enum LogLevel
    {
        /// <summary> 不输出任何日志信息 </summary>
        OFF = 0,

        /// <summary> 重大错误资讯 </summary>
        Fatal = 1,
        /// <summary> 一般错误资讯 </summary>
        Error = 2,
        /// <summary> 警示性信息 </summary>
        Warning = 3,
        /// <summary> 一般资讯 </summary>
        Info = 4,
        /// <summary> 测试环境、数据库操作用的信息 </summary>
        Debug = 5,

        /// <summary> 全部资讯 （取决与配制档中的配制，有时未设置有些信息无法输出)</summary>
        All = 6
    }
}
