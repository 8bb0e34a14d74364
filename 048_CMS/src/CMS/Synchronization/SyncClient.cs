using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;

using CMS;
using CMS.Synchronization;

[assembly: RegisterWrapper(typeof(ISyncClient), typeof(SyncClient))]

namespace CMS.Synchronization
{
    /// <summary>
    /// Client of the staging service of a target server: posts the task with the server's user name and hashed password to the server URL.
    /// The service answers the error message, or nothing on success.
    /// </summary>
    public class SyncClient : ISyncClient
    {
        /// <summary>
        /// Target server.
        /// </summary>
        public ServerInfo Server
        {
            get;
            set;
        }


        /// <summary>
        /// Sends the task to the target server. Returns the error message, empty on success.
        /// </summary>
        /// <param name="task">Task</param>
        public string RunTask(StagingTaskInfo task)
        {
            var values = new NameValueCollection
            {
                { "TaskType", TaskHelper.GetTaskTypeString(task.TaskType) },
                { "TaskTitle", task.TaskTitle },
                { "TaskObjectType", task.TaskObjectType },
                { "TaskData", task.TaskData },
                { "UserName", Server.ServerUsername },
                { "PasswordHash", StagingHelper.GetSHA1Hash(Server.ServerPassword ?? "") }
            };

            try
            {
                using (var client = new WebClient())
                {
                    return Encoding.UTF8.GetString(client.UploadValues(Server.ServerURL, values));
                }
            }
            catch (WebException ex)
            {
                return "Server '" + Server.ServerName + "' (" + Server.ServerURL + "): " + ex.Message;
            }
        }
    }
}
