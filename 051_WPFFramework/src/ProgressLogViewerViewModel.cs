namespace WPFFramework
{
	using System.Windows.Shell;

	using WinAppFoundation;

	/// <summary>
	/// Progress of a long-running action together with its message log; the progress is mirrored to the taskbar.
	/// </summary>
	public class ProgressLogViewerViewModel : BaseViewModel
	{
		private readonly ITaskbarProgressState mTaskbar;


		public BaseViewModel Parent { get; }


		/// <summary>
		/// Messages of the action.
		/// </summary>
		public IMessageLog MessageLog { get; } = new BaseMessageLog(null);


		public ProgressViewerViewModel ProgressViewer { get; } = new ProgressViewerViewModel();


		public ProgressLogViewerViewModel(BaseViewModel parent, ITaskbarProgressState taskbar)
		{
			Parent = parent;
			mTaskbar = taskbar;
			ProgressViewer.ValueChanged += (sender, e) => UpdateTaskbar();
			ProgressViewer.ProgressCompleted += (sender, e) =>
			{
				if (mTaskbar != null)
				{
					mTaskbar.ProgressState = (e.Status == FinalStatusEnum.Success) ? TaskbarItemProgressState.None : TaskbarItemProgressState.Error;
				}
			};
		}


		/// <summary>
		/// Empties the log and resets the progress.
		/// </summary>
		public void Clear()
		{
			MessageLog.LogMessages.Clear();
			ProgressViewer.SetProgress(0);
			if (mTaskbar != null)
			{
				mTaskbar.ProgressState = TaskbarItemProgressState.None;
			}
		}


		private void UpdateTaskbar()
		{
			if (mTaskbar != null)
			{
				mTaskbar.ProgressState = TaskbarItemProgressState.Normal;
				mTaskbar.ProgressValue = ProgressViewer.Value / 100.0;
			}
		}
	}
}
