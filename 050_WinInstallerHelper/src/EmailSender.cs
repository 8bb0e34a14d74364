/*
 * Emails a file, such as an installer log, to one or more recipients over SMTP. Send builds the
 * message and attaches the file, either zipped by CompressToZip or as a read stream. It then hands
 * the message to SendEmail, which sets encodings, takes an optional port from the server string,
 * applies credentials and sends. A failure to attach does not stop the send; it is reported in the
 * body instead. If sending fails, Send disposes the message, closes the stream, deletes the zip
 * and rethrows.
 */
using System.Text;
using System.IO;
using System.Net.Mail;
using System.Net;
using ICSharpCode.SharpZipLib.Zip;
using System;

namespace WinInstallerHelper
{
    public class EmailSender
    {
        public static void Send(string eFrom, 
                                string eTo, 
                                string eSubject, 
                                string fileAttachment,
                                string server,
                                string username,
                                string password,
                                string encoding,
                                bool useSSL,
                                string messageText,
                                bool doNotZipAttachment,
                                bool attachLogFile)
        {
            MailMessage emailMessage = new MailMessage();
            emailMessage.From = new MailAddress(eFrom);

            string[] recipients = eTo.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string recipient in recipients)
            {
                emailMessage.To.Add(new MailAddress(recipient));
            }

            emailMessage.Subject = eSubject;
            // When no message text is given, the subject doubles as the body.
            emailMessage.Body = string.IsNullOrEmpty(messageText) ? eSubject : messageText;
            emailMessage.IsBodyHtml = false;

            // Derived before the existence check so the failure path can delete it;
            // "C:\logs\setup.log" becomes "C:\logs\setup.zip", and any existing file there is
            // overwritten.
            string zipFilename = Path.ChangeExtension(fileAttachment, ".zip");
            FileStream fileAttachmentstream = null;
            if (File.Exists(fileAttachment))
            {
                try
                {
                    if (attachLogFile && File.Exists(fileAttachment))
                    {
                        if (!doNotZipAttachment)
                        {
                            CompressToZip(fileAttachment, zipFilename);
                            emailMessage.Attachments.Add(new Attachment(zipFilename));
                        }
                        else
                        {
                            // FileShare.ReadWrite lets the log be read while another process still
                            // has it open for writing; the stream must stay open until the mail is
                            // sent, so it is closed only after SendEmail returns.
                            fileAttachmentstream = new FileStream(fileAttachment, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                            emailMessage.Attachments.Add(new Attachment(fileAttachmentstream, Path.GetFileName(fileAttachment), null)); 
                        }
                    }
                }
                catch(Exception ex)
                {
                    // Any attachment already added is removed and the error text is appended, so
                    // the mail still goes out without the file.
                    emailMessage.Attachments.Clear();
                    emailMessage.Body += Environment.NewLine + "Unable to attach installer log due to: " + ex.Message;
                }
            }

            try
            {
                SendEmail(emailMessage, server, username, password, encoding, useSSL);
                if (fileAttachmentstream != null)
                {
                    fileAttachmentstream.Close();
                }
            }
            catch
            {
                // SendEmail disposes the message only when no exception escapes it, so the failure
                // path disposes it here.
                emailMessage.Dispose();
                if (fileAttachmentstream != null)
                {
                    fileAttachmentstream.Close();
                }
                if (File.Exists(zipFilename))
                {
                    try { File.Delete(zipFilename); } catch { }
                }
                throw;
            }
        }

        /// <summary>
        /// Does nothing for a null message; a message with no To, CC or Bcc recipient is disposed
        /// without being sent, so the caller cannot use the message after this returns normally.
        /// </summary>
        public static void SendEmail(MailMessage message, 
                                     string server, 
                                     string username, 
                                     string password,
                                     string encoding,
                                     bool useSSL)
        {
            if (message != null)
            {
                if (message.To.Count > 0 ||
                   message.CC.Count > 0 ||
                   message.Bcc.Count > 0)
                {
                    if (!string.IsNullOrEmpty(encoding))
                    {
                        // The name must be one Encoding.GetEncoding knows, otherwise this throws
                        // before any send.
                        message.BodyEncoding = Encoding.GetEncoding(encoding);
                        message.SubjectEncoding = Encoding.GetEncoding(encoding);
                    }
                    else
                    {
                        message.BodyEncoding = Encoding.UTF8;
                        message.SubjectEncoding = Encoding.UTF8;
                    }

                    SmtpClient smtpClient = new SmtpClient();

                    if (!string.IsNullOrEmpty(server))
                    {
                        
                        //look for port number in the format like gmail-smtp-msa.l.google.com:587, 
                        //where 587 is gmail limited access port. This way we can call custom server that listens on a non standard SMTP port
                        //without actually adding another setting for it.
                        int index = server.LastIndexOf(":");
                        // For "mail.example.com:587" the last colon is at index 16, "587" parses,
                        // Host becomes "mail.example.com" and Port 587.
                        int port = 0;

                        if (index >= 0)
                        {
                            string strPort = server.Substring(index + 1);
                            try
                            {
                                port = Convert.ToInt32(strPort);
                            }
                            catch { port = 0; }

                            // A non-numeric or zero suffix leaves port at 0, so the whole string,
                            // colon included, is used as the host and the client's default port
                            // applies.
                            if (port > 0)
                            {
                                server = server.Substring(0, index);
                                smtpClient.Port = port;
                            }
                        }

                        smtpClient.Host = server;
                      
                        // SSL is only applied to an explicit server; the localhost branch never
                        // enables it.
                        if (useSSL)
                        {
                            smtpClient.EnableSsl = true;
                        }
                    }
                    else
                    {
                        smtpClient.Host = "localhost";
                    }

                    if (!string.IsNullOrEmpty(username))
                    {
                        NetworkCredential credentials = new NetworkCredential(username, password);
                        smtpClient.Credentials = credentials;
                    }
                    else
                    {
                        // Without a username no credentials are attached and the send is
                        // anonymous.
                        smtpClient.UseDefaultCredentials = false;
                    }

                    try
                    {
                        // If Send throws, the client is still disposed but the message is not,
                        // leaving its disposal to the caller.
                        smtpClient.Send(message);
                    }
                    finally
                    {
                        smtpClient.Dispose();
                    }
                }

                message.Dispose();
            }
        }

        /// <summary>
        /// Writes a single-entry archive named after the source file's name, replacing
        /// destinationFile if it exists; the source is opened with shared read-write access so a
        /// log still being written can be compressed.
        /// </summary>
        public static void CompressToZip(string sourceFile, string destinationFile)
        {
            using (FileStream fileStreamIn = new FileStream(sourceFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (ZipOutputStream zipOutStream = new ZipOutputStream(File.Open(destinationFile, FileMode.Create, FileAccess.Write)))
            {
                byte[] buffer = new byte[(int)(128*1024)]; //128k!
                int len;

                var fileName = Path.GetFileName(sourceFile);
                ZipEntry entry = new ZipEntry(fileName);
                entry.CompressionMethod = ICSharpCode.SharpZipLib.Zip.CompressionMethod.Deflated;
                // The entry is stamped with the compression time, not the source file's
                // modification time.
                entry.DateTime = DateTime.Now; //its a log file, just today
                zipOutStream.SetLevel(9); // 0 - store only to 9 - best compression
                zipOutStream.PutNextEntry(entry);

                // Copies in 128 KB chunks until Read returns 0, so a file of any size is streamed
                // without loading it whole.
                while ((len = fileStreamIn.Read(buffer, 0, buffer.Length)) > 0)
                {
                    zipOutStream.Write(buffer, 0, len);
                }

                zipOutStream.CloseEntry();
                // Finish writes the archive's closing directory, which must happen before the
                // using blocks close both files.
                zipOutStream.Finish();
            }
        }
    }
}
