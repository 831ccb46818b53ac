using System;

namespace PRIRONOR.Framework.LogManager.Example
{
    /// <summary>
    /// Loads the log4net config file named by the first argument and writes entries through each kind of WriteLog.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            MTLogger.SetConfigFile(args[0]);

            Exception ex = new InvalidOperationException("sample exception");

            // Under the calling class's name
            MTLogger.WriteLog("started");
            MTLogger.WriteLog("a warning", LogLevel.Warning);
            MTLogger.WriteLog("with an exception", ex);
            MTLogger.WriteLog("an error with an exception", ex, LogLevel.Error);

            // Under a given logger name
            MTLogger.WriteLog("Example.Orders", "order received");
            MTLogger.WriteLog("Example.Orders", "order details", LogLevel.Debug);
            MTLogger.WriteLog("Example.Orders", "order failed", ex);
            MTLogger.WriteLog("Example.Orders", "order lost", ex, LogLevel.Fatal);

            // With an int level as read from settings (3 = Warning)
            MTLogger.WriteLog("Example.Settings", "level from settings", null, 3);
        }
    }
}
