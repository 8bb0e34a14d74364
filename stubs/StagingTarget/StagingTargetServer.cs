// Stand-in for the staging service of a target server (the service that receives the staging tasks of the source server).
// Listens on 127.0.0.1 at the URL the source's server settings name, checks the user name and SHA1 password hash posted with
// each task, records the accepted tasks (in memory and, if set, in a log file) and answers an empty text, or the error text.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace StagingTarget
{
    /// <summary>
    /// Staging target stand-in: records the received tasks.
    /// </summary>
    public class StagingTargetServer : StandIns.ListenerServer
    {
        private readonly string mUserName;
        private readonly string mPasswordHash;
        private readonly string mLogFile;


        /// <summary>
        /// Tasks received and accepted, in their order: the posted fields (TaskType, TaskTitle, TaskObjectType, TaskData, UserName).
        /// </summary>
        public List<NameValueCollection> ReceivedTasks { get; } = new List<NameValueCollection>();


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="url">URL to listen on, e.g. http://127.0.0.1:8091/</param>
        /// <param name="userName">User name the target accepts</param>
        /// <param name="password">Password the target accepts</param>
        /// <param name="logFile">File the accepted tasks are appended to (can be null)</param>
        public StagingTargetServer(string url, string userName, string password, string logFile = null)
            : base(url)
        {
            mUserName = userName;
            mPasswordHash = Convert.ToBase64String(new SHA1CryptoServiceProvider().ComputeHash(Encoding.Unicode.GetBytes(password)));
            mLogFile = logFile;
        }


        protected override void Answer(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }

            Write(context.Response, 200, Receive(HttpUtility.ParseQueryString(body)), "text/plain; charset=utf-8");
        }


        /// <summary>
        /// Checks the credentials of the task and records it. Returns the error text, empty when the task is accepted.
        /// </summary>
        private string Receive(NameValueCollection task)
        {
            if ((task["UserName"] != mUserName) || (task["PasswordHash"] != mPasswordHash))
            {
                return "Authentication of the user '" + task["UserName"] + "' failed.";
            }

            task.Remove("PasswordHash");
            lock (ReceivedTasks)
            {
                ReceivedTasks.Add(task);
                if (mLogFile != null)
                {
                    File.AppendAllText(mLogFile, task["TaskType"] + "\t" + task["TaskObjectType"] + "\t" + task["TaskTitle"] + Environment.NewLine);
                }
            }

            return "";
        }
    }
}
