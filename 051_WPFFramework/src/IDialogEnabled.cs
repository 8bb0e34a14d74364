namespace WPFFramework
{
	/// <summary>
	/// View model that shows a dialog over its view.
	/// </summary>
	public interface IDialogEnabled
	{
		/// <summary>
		/// Dialog shown; null when none.
		/// </summary>
		DialogViewModel Dialog { get; set; }
	}
}
