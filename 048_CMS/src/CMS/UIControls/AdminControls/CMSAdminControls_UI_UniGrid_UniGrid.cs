using System;
using System.Linq;
using System.Web.UI;

using CMS.DataEngine;
using CMS.UIControls;

/// <summary>
/// Handles a value of a grid column: returns what the cell shows.
/// </summary>
/// <param name="sender">Grid</param>
/// <param name="sourceName">External source name of the column</param>
/// <param name="parameter">Value of the cell</param>
public delegate object OnExternalDataBoundEventHandler(object sender, string sourceName, object parameter);


/// <summary>
/// Grid of the administration: lists the rows of its table that match its where condition, a column's values shown through its external source handler.
/// </summary>
public class CMSAdminControls_UI_UniGrid_UniGrid : UniGrid
{
    /// <summary>
    /// Raised for each value of a column with an external source name.
    /// </summary>
    public event OnExternalDataBoundEventHandler OnExternalDataBound;


    /// <summary>
    /// Where condition of the listed rows.
    /// </summary>
    public string WhereCondition { get; set; }


    /// <summary>
    /// Table of the listed rows.
    /// </summary>
    public string TableName { get; set; }


    /// <summary>
    /// Listed columns, separated by commas.
    /// </summary>
    public string Columns { get; set; }


    /// <summary>
    /// Column whose values the external source handler shows.
    /// </summary>
    public string ExternalSourceColumn { get; set; }


    /// <summary>
    /// External source name of that column.
    /// </summary>
    public string ExternalSourceName { get; set; }


    /// <summary>
    /// Renders the rows as a table.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {
        base.Render(writer);

        if (string.IsNullOrEmpty(TableName))
        {
            return;
        }

        var columns = (Columns ?? "").Split(',').Select(column => column.Trim()).Where(column => column != "").ToArray();
        var ds = ConnectionHelper.ExecuteQuery("SELECT " + string.Join(", ", columns) + " FROM " + TableName + (string.IsNullOrEmpty(WhereCondition) ? "" : " WHERE " + WhereCondition), null);

        writer.AddAttribute(HtmlTextWriterAttribute.Class, "table table-hover");
        writer.RenderBeginTag(HtmlTextWriterTag.Table);
        foreach (System.Data.DataRow row in ds.Tables[0].Rows)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (var column in columns)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                object value = row[column];
                object shown = (String.Equals(column, ExternalSourceColumn, StringComparison.OrdinalIgnoreCase) && (OnExternalDataBound != null)) ? OnExternalDataBound(this, ExternalSourceName, value) : value;
                var control = shown as Control;
                if (control != null)
                {
                    control.RenderControl(writer);
                }
                else
                {
                    writer.WriteEncodedText(Convert.ToString(shown));
                }
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
        writer.RenderEndTag();
    }
}
