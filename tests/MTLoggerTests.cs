/*
 * Checks how MTLogger routes messages into log4net by capturing them in a MemoryAppender. Each
 * test first calls Configure, which writes a one-appender config to a temp file, loads it through
 * SetConfigFile, deletes the file and returns the repository's MemoryAppender. The test then
 * writes through one or more WriteLog overloads and asserts on each captured event's logger name,
 * rendered message, level and exception object.
 */
using System;
using System.IO;
using System.Linq;
using log4net.Appender;
using log4net.Core;
using Xunit;

namespace PRIRONOR.Framework.LogManager.Tests
{
    // log4net's configuration is process-wide, so all tests stay in this one class and run one at a time.
    public class MTLoggerTests
    {
        /// <summary>
        /// One shared instance, so the assertions on ExceptionObject compare against the very
        /// object that was passed in.
        /// </summary>
        private static readonly Exception Boom = new InvalidOperationException("boom");

        /// <summary>
        /// Writes a config file with a MemoryAppender at the given threshold, loads it and returns the appender.
        /// </summary>
        private static MemoryAppender Configure(string threshold)
        {
            // A new Guid in the name gives every call its own file, so no earlier config file can
            // be picked up by mistake.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
            File.WriteAllText(file,
                "<log4net><appender name=\"mem\" type=\"log4net.Appender.MemoryAppender\" />" +
                "<root><level value=\"" + threshold + "\" /><appender-ref ref=\"mem\" /></root></log4net>");
            MTLogger.SetConfigFile(file);
            // The file is gone right after loading, so the tests rely on SetConfigFile reading it
            // during that call.
            File.Delete(file);
            // Single throws unless the repository holds exactly one MemoryAppender, so a second
            // appender left over from an earlier Configure would fail the test here.
            return log4net.LogManager.GetRepository(typeof(MTLogger).Assembly).GetAppenders().OfType<MemoryAppender>().Single();
        }

        [Fact]
        public void SetConfigFile_AppliesTheFilesAppenderAndThreshold()
        {
            // With a WARN threshold, the Info entry below is filtered out and only the Warning
            // entry reaches the appender.
            MemoryAppender mem = Configure("WARN");

            MTLogger.WriteLog("named", "dropped", LogLevel.Info);
            MTLogger.WriteLog("named", "kept", LogLevel.Warning);

            Assert.Equal("kept", Assert.Single(mem.GetEvents()).RenderedMessage);
        }

        [Fact]
        public void SetConfigFile_MissingFile_KeepsEarlierConfiguration()
        {
            MemoryAppender mem = Configure("ALL");

            // A fresh Guid path names no existing file; the appender from the line above is still
            // expected to receive the next entry.
            MTLogger.SetConfigFile(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config"));
            MTLogger.WriteLog("named", "still here");

            Assert.Equal("still here", Assert.Single(mem.GetEvents()).RenderedMessage);
        }

        [Fact]
        public void WriteLog_WithoutLoggerName_UsesCallingClassName()
        {
            MemoryAppender mem = Configure("ALL");

            MTLogger.WriteLog("a");
            MTLogger.WriteLog("b", LogLevel.Warning);
            MTLogger.WriteLog("c", Boom);
            MTLogger.WriteLog("d", Boom, LogLevel.Error);

            LoggingEvent[] events = mem.GetEvents();
            // The calling class here is MTLoggerTests, so its full name is the expected logger
            // name.
            Assert.All(events, e => Assert.Equal(typeof(MTLoggerTests).FullName, e.LoggerName));
            Assert.Equal(new[] { "a", "b", "c", "d" }, events.Select(e => e.RenderedMessage));
            // Overloads given no level are expected to write at Info, even when an exception is
            // passed.
            Assert.Equal(new[] { Level.Info, Level.Warn, Level.Info, Level.Error }, events.Select(e => e.Level));
            Assert.Equal(new[] { null, null, Boom, Boom }, events.Select(e => e.ExceptionObject));
        }

        [Fact]
        public void WriteLog_WithLoggerName_WritesUnderThatName()
        {
            MemoryAppender mem = Configure("ALL");

            MTLogger.WriteLog("app.one", "a");
            MTLogger.WriteLog("app.two", "b", LogLevel.Debug);
            MTLogger.WriteLog("app.three", "c", Boom);
            MTLogger.WriteLog("app.four", "d", Boom, LogLevel.Fatal);

            LoggingEvent[] events = mem.GetEvents();
            Assert.Equal(new[] { "app.one", "app.two", "app.three", "app.four" }, events.Select(e => e.LoggerName));
            Assert.Equal(new[] { "a", "b", "c", "d" }, events.Select(e => e.RenderedMessage));
            Assert.Equal(new[] { Level.Info, Level.Debug, Level.Info, Level.Fatal }, events.Select(e => e.Level));
            Assert.Equal(new[] { null, null, Boom, Boom }, events.Select(e => e.ExceptionObject));
        }

        [Fact]
        public void WriteLog_WithIntLevelFromSettings_WritesAtMatchingLevel()
        {
            MemoryAppender mem = Configure("ALL");

            // The int 3 is expected to map to Warn, the same level the enum's value 3 gives in the
            // theory below.
            MTLogger.WriteLog("settings", "msg", Boom, 3);

            LoggingEvent e = Assert.Single(mem.GetEvents());
            Assert.Equal(Level.Warn, e.Level);
            Assert.Same(Boom, e.ExceptionObject);
        }

        // Each level takes its own branch of both switches; OFF and out-of-range values write nothing, All writes Fatal.
        [Theory]
        [InlineData(0, null)]
        [InlineData(1, "FATAL")]
        [InlineData(2, "ERROR")]
        [InlineData(3, "WARN")]
        [InlineData(4, "INFO")]
        [InlineData(5, "DEBUG")]
        [InlineData(6, "FATAL")]
        [InlineData(7, null)]
        public void WriteLog_LevelMapping_SameForEnumAndInt(int level, string expected)
        {
            MemoryAppender mem = Configure("ALL");

            // The same number goes through the enum overload and the int overload, so both
            // mappings are checked together. For example, level 3 yields two WARN events.
            MTLogger.WriteLog("enum", "msg", null, (LogLevel)level);
            MTLogger.WriteLog("int", "msg", null, level);

            // A null expected level means neither call writes anything; otherwise each call adds
            // one event, so 6 gives two FATAL entries.
            string[] written = expected == null ? new string[0] : new[] { expected, expected };
            Assert.Equal(written, mem.GetEvents().Select(e => e.Level.Name));
        }
    }
}
