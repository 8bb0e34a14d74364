using System;
using System.Data;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;

using CMS.WinServiceEngine;
using CMS.Helpers;

namespace TORLEVEX
{
    /// <summary>
    /// Control helper class.
    /// </summary>
    public static class ControlsHelper
    {
        #region "Constants"

        /// <summary>
        /// Column name.
        /// </summary>
        public const string GRID_COLUMN_NAME = "Name";

        /// <summary>
        /// Display name column name.
        /// </summary>
        public const string GRID_COLUMN_DISPLAY_NAME = "DisplayName";

        /// <summary>
        /// "Installed" column name.
        /// </summary>
        public const string GRID_COLUMN_INSTALLED = "Installed";

        /// <summary>
        /// "Status" column name.
        /// </summary>
        public const string GRID_COLUMN_STATUS = "Status";

        #endregion


        #region "Methods"

        /// <summary>
        /// Localizes the given control.
        /// </summary>
        /// <param name="parent">Parent control</param>
        /// <param name="control">Control to localize.</param>
        public static void Localize(Control parent, Control control)
        {
            if ((parent != null) && (control != null))
            {
                control.Text = ResHelper.GetString(parent.Name + "_" + control.Name);
            }
        }


        /// <summary>
        /// Localizes given control.
        /// </summary>
        /// <param name="control">Control to localize.</param>
        /// <param name="stringName">String name in resource file.</param>
        public static void Localize(Control control, String stringName)
        {
            if (control != null)
            {
                control.Text = ResHelper.GetString(stringName);
            }
        }


        /// <summary>
        /// Localizes the title of given form.
        /// </summary>
        /// <param name="form">Form to localize.</param>
        public static void Localize(Form form)
        {
            if (form != null)
            {
                form.Text = ResHelper.GetString(form.Name + "_title");
            }
        }


        /// <summary>
        /// Gets the table of services.
        /// </summary>
        public static DataTable GetTable()
        {
            return GetTable(new[] {GRID_COLUMN_NAME, GRID_COLUMN_DISPLAY_NAME, GRID_COLUMN_INSTALLED, GRID_COLUMN_STATUS});
        }


        /// <summary>
        /// Gets the table with given columns.
        /// </summary>
        /// <param name="cols">Columns list.</param>
        /// <exception cref="Exception"></exception>
        public static DataTable GetTable(string[] cols)
        {
            if (!File.Exists(WinServiceHelper.ServicesFilePath))
            {
                throw new Exception(ResHelper.GetString("Services_File_Doesnt_Exist", WinServiceHelper.ServicesFilePath));
            }

            DataTable dt = new DataTable();
            foreach (string column in cols)
            {
                dt.Columns.Add(column);
            }

            // Get installed services    
            var services = WinServiceHelper.ServicesDefinition;

            foreach (var service in services)
            {
                object[] rowValues = new object[cols.Length];
                int i = 0;
                string sv = service.GetServiceName();
                var systemService = ServiceManager.GetService(sv);
                foreach (string str in cols)
                {
                    switch (str)
                    {
                        case GRID_COLUMN_NAME:
                            rowValues[i++] = sv;
                            break;

                        case GRID_COLUMN_DISPLAY_NAME:
                            rowValues[i++] = service.GetServiceDisplayName();
                            break;

                        case GRID_COLUMN_INSTALLED:
                            rowValues[i++] = ((systemService == null) ? ResHelper.GetString("Service_NotInstalled") : ResHelper.GetString("Service_Installed"));
                            break;

                        case GRID_COLUMN_STATUS:
                            if (systemService != null)
                            {
                                rowValues[i] = GetServiceStatus(systemService.Status);
                            }
                            i++;
                            break;
                    }
                }
                dt.Rows.Add(rowValues);
            }

            return dt;
        }


        /// <summary>
        /// Returns status string, e.g. "Stopped" as a result.
        /// </summary>
        public static string GetServiceStatus(ServiceControllerStatus status)
        {
            return ResHelper.GetString("Service_Status_" + status.ToString());
        }


        /// <summary>
        /// Gets the action.
        /// </summary>
        /// <param name="actionObject">The Action object</param>
        public static Action GetAction(object actionObject)
        {
            Action result = Action.None;
            string str = ValidationHelper.GetString(actionObject.ToString(), null);
            if (Enum.IsDefined(typeof(Action), str))
            {
                result = (Action) Enum.Parse(typeof(Action), str);
            }
            return result;
        }


        /// <summary>
        /// Displays the message.
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="caption">Caption</param>
        /// <param name="buttons">Message box buttons</param>
        /// <param name="icon">Message box icon</param> 
        public static DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        #endregion
    }
}
