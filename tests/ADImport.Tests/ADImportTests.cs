using System;
using System.IO;
using System.Text.RegularExpressions;

using NUnit.Framework;

namespace ADImport.Tests
{
    [TestFixture]
    public class ADImportTests
    {
        [Test]
        public void ConsoleLogger_WritesToConsoleAndKeepsTimestampedLog()
        {
            var output = new StringWriter();
            var original = Console.Out;
            Console.SetOut(output);
            try
            {
                new ConsoleLogger().AddLog("import started");
            }
            finally
            {
                Console.SetOut(original);
            }

            Assert.AreEqual("import started" + Environment.NewLine, output.ToString());
            StringAssert.IsMatch(@"\[\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\] import started\r\n$", new ConsoleLogger().GetLog());
        }


        [Test]
        public void ResMan_ReturnsKeyWhenNoTextAndFormatsArguments()
        {
            Assert.AreEqual("import.unknownkey", ResMan.GetString("import.unknownkey"));
            Assert.AreEqual("Imported 3 users", ResMan.GetString("Imported {0} users", 3));
        }
    }
}
