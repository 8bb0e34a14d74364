using System;
using System.IO;

using NUnit.Framework;

using WinAppFoundation;

namespace WinAppFoundation.Tests
{
    [TestFixture]
    public class MessageLogTests
    {
        [Test]
        public void FileMessageLog_WritesFileAndPassesMessagesToInnerLog()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            IMessageLog inner = new BaseMessageLog(null);
            var log = new FileMessageLog(inner, dir, "setup.log") { AddType = true };

            log.LogEvent("started", EventTypeEnum.Info);
            log.LogError("failed", new InvalidOperationException("boom"));

            Assert.That(log.LogMessages, Is.SameAs(inner.LogMessages));
            Assert.That(inner.LogMessages.Count, Is.EqualTo(2));
            Assert.That(inner.LogMessages[1].Message, Does.StartWith("failed" + AbstractResHelper.LINE_BREAK + "System.InvalidOperationException: boom"));

            string[] lines = File.ReadAllLines(log.LogFilePath);
            Assert.That(lines[0], Does.Match(@"^\[\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\] \[Information\] started$"));
            Assert.That(lines[1], Does.EndWith("[Error] failed"));
            Directory.Delete(dir, true);
        }

        [Test]
        public void ResHelper_FormatsAndFallsBackToName()
        {
            Assert.That(ResHelper.GetString("iisexpress.deploy", "C:\\web"), Does.Contain("'C:\\web'"));
            Assert.That(ResHelper.GetString("no.such.key"), Is.EqualTo("no.such.key"));
        }
    }
}
