using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.Threading;

using ICSharpCode.SharpZipLib.Zip;
using NUnit.Framework;

namespace WinInstallerHelper.Tests
{
    [TestFixture]
    public class SilentProgressLogTests
    {
        private string mFolder;


        [SetUp]
        public void SetUp()
        {
            mFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        }


        [TearDown]
        public void TearDown()
        {
            if (Directory.Exists(mFolder))
            {
                Directory.Delete(mFolder, true);
            }
        }


        [Test]
        public void Log_IsWrittenToFileInSetupFolderAndMailedZippedToEachRecipient()
        {
            using (var sink = new SmtpSink())
            {
                var log = new SilentProgressLog(true, "setup.log", mFolder, false,
                    true, "setup@localhost", "a@localhost;b@localhost", "Setup finished", "127.0.0.1:" + sink.Port, null, null, false, true);

                log.LogEvent("Installation started");
                log.LogActivityIndicator("copying files");
                log.SendNotificationEmail("Done", false);

                string[] lines = File.ReadAllLines(Path.Combine(mFolder, "setup.log"));
                StringAssert.IsMatch(@"^\[\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\] Installation started$", lines[0]);
                Assert.AreEqual("copying files", lines[1]);

                List<string> mails = sink.WaitForMessages(2);
                Assert.AreEqual(2, mails.Count);
                StringAssert.Contains("RCPT TO:<a@localhost>", mails[0]);
                StringAssert.Contains("RCPT TO:<b@localhost>", mails[1]);
                StringAssert.Contains("Subject: Setup finished", mails[0]);
                StringAssert.Contains("name=setup.zip", mails[0].Replace("\"", ""));
            }
        }


        [Test]
        public void Send_ReportsAMessageThatCouldNotBeSent()
        {
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();

            Assert.Catch<SmtpException>(() => EmailSender.Send("setup@localhost", "a@localhost", "Setup finished", Path.Combine(mFolder, "setup.log"),
                "127.0.0.1:" + port, null, null, null, false, "Done", false, true));
        }


        [Test]
        public void CompressToZip_WritesOneDeflatedEntryNamedAfterTheFile()
        {
            Directory.CreateDirectory(mFolder);
            string log = Path.Combine(mFolder, "setup.log");
            string zip = Path.Combine(mFolder, "setup.zip");
            File.WriteAllText(log, "line one");

            EmailSender.CompressToZip(log, zip);

            using (var zipFile = new ZipFile(zip))
            {
                Assert.AreEqual(1, zipFile.Count);
                ZipEntry entry = zipFile[0];
                Assert.AreEqual("setup.log", entry.Name);
                Assert.AreEqual(CompressionMethod.Deflated, entry.CompressionMethod);
                using (var reader = new StreamReader(zipFile.GetInputStream(entry)))
                {
                    Assert.AreEqual("line one", reader.ReadToEnd());
                }
            }
        }


        /// <summary>
        /// Throw-away SMTP server on 127.0.0.1 that accepts every message and keeps its dialogue.
        /// </summary>
        private sealed class SmtpSink : IDisposable
        {
            private readonly TcpListener mListener = new TcpListener(IPAddress.Loopback, 0);
            private readonly List<string> mMessages = new List<string>();
            private readonly Thread mThread;


            public int Port
            {
                get { return ((IPEndPoint)mListener.LocalEndpoint).Port; }
            }


            public SmtpSink()
            {
                mListener.Start();
                mThread = new Thread(Serve) { IsBackground = true };
                mThread.Start();
            }


            public List<string> WaitForMessages(int count)
            {
                for (int i = 0; i < 100; i++)
                {
                    lock (mMessages)
                    {
                        if (mMessages.Count >= count)
                        {
                            return new List<string>(mMessages);
                        }
                    }
                    Thread.Sleep(100);
                }
                lock (mMessages)
                {
                    return new List<string>(mMessages);
                }
            }


            private void Serve()
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient client = mListener.AcceptTcpClient())
                        using (NetworkStream stream = client.GetStream())
                        using (var reader = new StreamReader(stream, Encoding.ASCII))
                        using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                        {
                            var dialogue = new StringBuilder();
                            writer.WriteLine("220 localhost");
                            string line;
                            while ((line = reader.ReadLine()) != null)
                            {
                                dialogue.AppendLine(line);
                                string command = line.ToUpperInvariant();
                                if (command.StartsWith("DATA"))
                                {
                                    writer.WriteLine("354 end with .");
                                    while ((line = reader.ReadLine()) != null && line != ".")
                                    {
                                        dialogue.AppendLine(line);
                                    }
                                    writer.WriteLine("250 queued");
                                }
                                else if (command.StartsWith("QUIT"))
                                {
                                    writer.WriteLine("221 bye");
                                    break;
                                }
                                else
                                {
                                    writer.WriteLine("250 ok");
                                }
                            }
                            lock (mMessages)
                            {
                                mMessages.Add(dialogue.ToString());
                            }
                        }
                    }
                }
                catch (SocketException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }


            public void Dispose()
            {
                mListener.Stop();
            }
        }
    }
}
