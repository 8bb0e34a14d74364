using System.Web.UI.WebControls;

namespace CMS.FormEngine.Web.UI
{
    /// <summary>
    /// Form control that edits the value as text.
    /// </summary>
    public class TextBoxControl : FormEngineUserControl
    {
        private readonly TextBox mTextBox = new TextBox { ID = "txtValue", CssClass = "form-control" };


        /// <summary>
        /// Constructor.
        /// </summary>
        public TextBoxControl()
        {
            Controls.Add(mTextBox);
        }


        /// <summary>
        /// Text of the text box; null for an empty one.
        /// </summary>
        public override object Value
        {
            get
            {
                return (mTextBox.Text == "") ? null : mTextBox.Text;
            }
            set
            {
                mTextBox.Text = System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }
}
