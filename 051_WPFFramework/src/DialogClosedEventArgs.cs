namespace WPFFramework
{
	using System;

	/// <summary>
	/// Arguments of a closed dialog.
	/// </summary>
	public class DialogClosedEventArgs : EventArgs
	{
		/// <summary>
		/// True if the dialog was closed by its positive button.
		/// </summary>
		public bool DialogResult { get; }


		/// <summary>
		/// Initializes a new instance of the <see cref="DialogClosedEventArgs"/> class.
		/// </summary>
		/// <param name="dialogResult">Whether the positive button closed the dialog</param>
		public DialogClosedEventArgs(bool dialogResult)
		{
			DialogResult = dialogResult;
		}
	}
}
