using System.Windows.Forms;

namespace WinFormsFramework
{
    /// <summary>
    /// Helper methods for text boxes.
    /// </summary>
    public static class TextBoxHelper
    {
        /// <summary>
        /// Sets the text of the text box from any thread and scrolls to its end.
        /// </summary>
        /// <param name="textBox">Text box</param>
        /// <param name="text">Text to set</param>
        public static void SetTextToTextBox(TextBox textBox, string text)
        {
            using (var helper = new InvokeHelper(textBox))
            {
                helper.InvokeMethod(new MethodInvoker(() =>
                {
                    textBox.Text = text;
                    textBox.SelectionStart = textBox.TextLength;
                    textBox.ScrollToCaret();
                }));
            }
        }
    }
}
