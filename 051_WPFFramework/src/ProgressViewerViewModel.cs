namespace WPFFramework
{
	using System;
	using System.Windows.Input;

	/// <summary>
	/// Progress bar of a long-running action with its cancel button.
	/// </summary>
	public class ProgressViewerViewModel : BaseViewModel
	{
		private int mValue;
		private string mCancelLabel = AbstractWPFResHelper.GetString("wizard.cancel");
		private ICommand mCancelCommand;


		/// <summary>
		/// Occurs when the action ends.
		/// </summary>
		public event EventHandler<ProgressCompletedEventArgs> ProgressCompleted;


		/// <summary>
		/// Occurs when the progress value changes.
		/// </summary>
		public event EventHandler ValueChanged;


		/// <summary>
		/// Progress in percent.
		/// </summary>
		public int Value
		{
			get
			{
				return mValue;
			}
			private set
			{
				mValue = value;
				NotifyChange(nameof(Value));
				ValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}


		public ICommand CancelCommand
		{
			get
			{
				return mCancelCommand;
			}
			set
			{
				mCancelCommand = value;
				NotifyChange(nameof(CancelCommand));
			}
		}


		public object CancelParameter { get; set; }


		public string CancelLabel
		{
			get
			{
				return mCancelLabel;
			}
			set
			{
				mCancelLabel = value;
				NotifyChange(nameof(CancelLabel));
			}
		}


		/// <summary>
		/// Step the wizard returns to when the action goes back.
		/// </summary>
		public StepEnum FallbackStep { get; set; }


		/// <summary>
		/// Sets the progress (0-100).
		/// </summary>
		public void SetProgress(int value)
		{
			Value = Math.Max(0, Math.Min(100, value));
		}


		/// <summary>
		/// Ends the progress and raises ProgressCompleted.
		/// </summary>
		/// <param name="status">How the action ended</param>
		/// <param name="result">Result of the action</param>
		public void Complete(FinalStatusEnum status, object result)
		{
			if (status == FinalStatusEnum.Success)
			{
				SetProgress(100);
			}

			ProgressCompleted?.Invoke(this, new ProgressCompletedEventArgs(status, result));
		}
	}
}
