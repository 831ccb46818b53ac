using System;
using System.Diagnostics;
using log4net;
using System.IO;
using log4net.Config;

namespace PRIRONOR.Framework.LogManager
{
    /// <summary>
    /// 日志管理器,将日志记录在文件系统中的日志类
    /// 该日志管理器依赖于第三方Log4Net日志插件
    /// 
    /// MTLogger.WriteLog(string logMsg,LogLevel level);
    /// MTLogger.WriteLog(string logMsg);
    /// MTLogger.WriteLog(string logger,string logMsg,LogLevel level);
    /// MTLogger.WriteLog(string logger,string logMsg);
    /// MTLogger.SetConfigFile(configFile);
    /// </summary>
    public class MTLogger
    {
        #region 调用处记录日志Declare Calling Type Name
        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="logMsg">要记录的日志消息</param>
        public static void WriteLog(string logMsg)
        {
            
            // Default logger name used when the caller's type cannot be found from the stack
            // trace.
            string callingTypeName = "PRIRONOR.Framework.LogManager.MTLogger";
            //获取方法名称
            try
            {
                //constructs a new StackTrace to get the information Calling Type Name
                StackTrace trace = new StackTrace(true);
                // Frame 0 is this method, so frame 1 is the direct caller; this only holds while
                // this overload is called directly and not through another wrapper, or the logger
                // name becomes the wrapper's class.
                StackFrame frame = trace.GetFrame(1);
                if(frame != null)
                {
                    // DeclaringType can be null for some methods, so this may throw; the catch
                    // then keeps the default name and logging still happens.
                    callingTypeName = trace.GetFrame(1).GetMethod().DeclaringType.FullName;
                }
            }
            catch(Exception)
            {
                //什么都不做,设置调用名称
            }

            // Caller-named overloads without a level always log at Info.
            WriteLog(callingTypeName, logMsg, null, LogLevel.Info);
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="logMsg">要记录的日志消息</param>
        /// <param name="level">日志级别</param>
        public static void WriteLog(string logMsg, LogLevel level)
        {
            string callingTypeName = "PRIRONOR.Framework.LogManager.MTLogger";
            //获取方法名称
            try
            {
                //constructs a new StackTrace to get the information Calling Type Name
                StackTrace trace = new StackTrace(true);
                // Same caller lookup as the one-argument overload; frame 1 must be the code that
                // called this method.
                StackFrame frame = trace.GetFrame(1);
                if (frame != null)
                {
                    callingTypeName = trace.GetFrame(1).GetMethod().DeclaringType.FullName;
                }
            }
            catch (Exception)
            {
                //什么都不做,设置调用名称
            }

            WriteLog(callingTypeName, logMsg, null, level);
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="logger">logger的名称，一般为所在的类的全名</param>
        /// <param name="logMsg">要记录的日志消息</param>
        public static void WriteLog(string logger, string logMsg)
        {
            WriteLog(logger, logMsg, null, LogLevel.Info);
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="logger">logger的名称，一般为所在的类的全名</param>
        /// <param name="logMsg">要记录的日志消息</param>
        /// <param name="level">日志级别</param>
        public static void WriteLog(string logger, string logMsg, LogLevel level)
        {
            WriteLog(logger, logMsg, null,level);
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="logMsg">要记录的日志消息</param>
        /// <param name="ex">异常信息</param>
        public static void WriteLog(string logMsg, Exception ex)
        {
            string callingTypeName = "PRIRONOR.Framework.LogManager.MTLogger";
            //获取方法名称
            try
            {
                //constructs a new StackTrace to get the information Calling Type Name
                StackTrace trace = new StackTrace(true);
                // Caller lookup as above; the exception passed in is kept separately from any
                // exception raised here.
                StackFrame frame = trace.GetFrame(1);
                if (frame != null)
                {
                    callingTypeName = trace.GetFrame(1).GetMethod().DeclaringType.FullName;
                }
            }
            catch (Exception)
            {
                //什么都不做,设置调用名称
            }

            // With an exception but no level, the entry is still written at Info, not Error.
            WriteLog(callingTypeName, logMsg, ex, LogLevel.Info);
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="logMsg">要记录的日志消息</param>
        /// <param name="ex">异常信息</param>
        /// <param name="level">日志级别</param>
        public static void WriteLog(string logMsg, Exception ex, LogLevel level)
        {
            string callingTypeName = "PRIRONOR.Framework.LogManager.MTLogger";
            //获取方法名称
            try
            {
                //constructs a new StackTrace to get the information Calling Type Name
                StackTrace trace = new StackTrace(true);
                StackFrame frame = trace.GetFrame(1);
                if (frame != null)
                {
                    callingTypeName = trace.GetFrame(1).GetMethod().DeclaringType.FullName;
                } 
            }
            catch (Exception)
            {
                //什么都不做,设置调用名称
            }

            WriteLog(callingTypeName, logMsg, ex, level);
        }
        #endregion


        


        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="logger">logger的名称，一般为所在的类的全名</param>
        /// <param name="logMsg">要记录的日志消息</param>
        /// <param name="ex">异常信息</param>
        public static void WriteLog(string logger, string logMsg, Exception ex)
        {
            WriteLog(logger, logMsg, ex, LogLevel.Info);
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="logger">logger的名称，一般为所在的类的全名</param>
        /// <param name="logMsg">要记录的日志消息</param>
        /// <param name="ex">异常信息</param>
        /// <param name="level">日志级别</param>
        public static void WriteLog(string logger, string logMsg, Exception ex, LogLevel level)
        {
            // log4net hands back the same logger instance for the same name, so calling this on
            // every write does not build a new logger each time.
            ILog log = log4net.LogManager.GetLogger(logger);

            switch (level)
            {
                // OFF writes nothing; any value outside the enum also falls to default and is
                // dropped without error.
                case LogLevel.OFF:
                    break;
                case LogLevel.Fatal:
                    log.Fatal(logMsg, ex);
                    break;
                case LogLevel.Error:
                    log.Error(logMsg, ex);
                    break;
                case LogLevel.Warning:
                    log.Warn(logMsg, ex);
                    break;
                case LogLevel.Info:
                    log.Info(logMsg, ex);
                    break;
                case LogLevel.Debug:
                    log.Debug(logMsg, ex);
                    break;
                // All is written as Fatal, so it always gets past the level filter in the
                // configuration.
                case LogLevel.All:
                    log.Fatal(logMsg, ex);
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="logger">logger的名称，一般为所在的类的全名</param>
        /// <param name="logMsg">要记录的日志消息</param>
        /// <param name="ex">异常信息</param>
        /// <param name="level">4字节日志级别</param>
        public static void WriteLog(string logger, string logMsg, Exception ex, int level)
        {
            ILog log = log4net.LogManager.GetLogger(logger);

            switch (level)
            {
                // These numbers match the LogLevel enum values (OFF = 0 up to All = 6), so an int
                // read from settings maps the same way; for example 3 writes a Warn entry. Keep
                // both switches in step if the enum changes.
                case (int)LogLevel.OFF:
                    break;
                case (int)LogLevel.Fatal:
                    log.Fatal(logMsg, ex);
                    break;
                case (int)LogLevel.Error:
                    log.Error(logMsg, ex);
                    break;
                case (int)LogLevel.Warning:
                    log.Warn(logMsg, ex);
                    break;
                case (int)LogLevel.Info:
                    log.Info(logMsg, ex);
                    break;
                case (int)LogLevel.Debug:
                    log.Debug(logMsg, ex);
                    break;
                // 6 maps to All and, as in the enum overload, is written as Fatal.
                case (int)LogLevel.All:
                    log.Fatal(logMsg, ex);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 设置Logging的配置文件
        /// </summary>
        /// <param name="configFile">配置文件</param>
        public static void SetConfigFile(string configFile)
        {
            // A missing file is skipped without an error, and whatever log4net configuration was
            // active before stays in use.
            if (File.Exists(configFile) == true)
            {
                // Applies the XML configuration once; later edits to the file are not picked up
                // unless this is called again.
                XmlConfigurator.Configure(new FileInfo(configFile));
            }
        }
    }
}
