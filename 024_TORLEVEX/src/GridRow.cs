using System.Windows.Forms;

using CMS.Helpers;

namespace TORLEVEX
{
    /// <summary>
    /// Grid row model class
    /// </summary>
    public class GridRow
    {
        private DataGridViewRow mRow;


        /// <summary>
        /// Index of selected row
        /// </summary>
        public int Index
        {
            get
            {
                // Without a row the index falls back to 0, which looks the same as the first row.
                if (mRow != null)
                {
                    return mRow.Index;
                }

                return 0;
            }
        }


        /// <summary>
        /// Name of service
        /// </summary>
        public string ServiceName
        {
            get
            {
                // These cell names must match the column names of the bound table; a missing row
                // gives a null value, passed on with null as the default.
                return ValidationHelper.GetString(GetValue("Name"), null);
            }
        }


        /// <summary>
        /// Display-name of service
        /// </summary>
        public string ServiceDisplayName
        {
            get
            {
                return ValidationHelper.GetString(GetValue("DisplayName"), null);
            }
        }


        /// <summary>
        /// If service is installed as windows service
        /// </summary>
        public string ServiceInstalled
        {
            get
            {
                // Installed and Status are read as the text shown in the grid, not as a boolean or
                // a status value.
                return ValidationHelper.GetString(GetValue("Installed"), null);
            }
        }


        /// <summary>
        /// Service status - stopped/running
        /// </summary>
        public string ServiceStatus
        {
            get
            {
                return ValidationHelper.GetString(GetValue("Status"), null);
            }
        }


        /// <summary>
        /// GridRow model constructor
        /// </summary>
        /// <param name="row">Data-grid view model class</param>
        public GridRow(DataGridViewRow row)
        {
            mRow = row;
        }


        /// <summary>
        /// Gets value from data grid view cell
        /// </summary>
        /// <param name="cellName">Name of accessed cell</param>
        private object GetValue(string cellName)
        {
            // A null row gives null for every property.
            if (mRow != null && mRow.Cells[cellName] != null)
            {
                return mRow.Cells[cellName].Value;
            }

            return null;
        }
    }
}
