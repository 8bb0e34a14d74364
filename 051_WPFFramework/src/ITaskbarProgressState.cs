namespace WPFFramework
{
	using System.Windows.Shell;

	/// <summary>
	/// View model whose progress is shown on the window's taskbar button.
	/// </summary>
	public interface ITaskbarProgressState
	{
		/// <summary>
		/// State of the taskbar progress.
		/// </summary>
		TaskbarItemProgressState ProgressState { get; set; }


		/// <summary>
		/// Progress value from 0 to 1.
		/// </summary>
		double ProgressValue { get; set; }
	}
}
