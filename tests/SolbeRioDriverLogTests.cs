/*
 * Checks that each SolbeRioDriverLog method writes one event at its own level, prefixed "System:",
 * through the root logger.
 */
using System.Linq;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using SolbeRio.Log;
using Xunit;

namespace Tests
{
    public class SolbeRioDriverLogTests
    {
        [Fact]
        public void EachLevelWritesThePrefixedMessageThroughTheRootLogger()
        {
            MemoryAppender appender = new MemoryAppender();
            // A MemoryAppender on the repository of the log class's assembly keeps the events in
            // memory so they can be read back.
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(SolbeRioDriverLog).Assembly), appender);

            SolbeRioDriverLog.Fatal("f");
            SolbeRioDriverLog.Error("e");
            SolbeRioDriverLog.Warn("w");
            SolbeRioDriverLog.Debug("d");
            // A null message still logs, as the prefix alone.
            SolbeRioDriverLog.Info(null);

            LoggingEvent[] events = appender.GetEvents();
            Assert.Equal(new[] { Level.Fatal, Level.Error, Level.Warn, Level.Debug, Level.Info }, events.Select(e => e.Level));
            Assert.Equal(new[] { "System:f", "System:e", "System:w", "System:d", "System:" }, events.Select(e => e.RenderedMessage));
            Assert.All(events, e => Assert.Equal("root", e.LoggerName));
        }
    }
}
