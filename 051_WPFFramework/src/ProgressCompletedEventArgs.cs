namespace WPFFramework
{
	using System;

	/// <summary>
	/// Arguments of the ProgressCompleted event: the final status and the action's result.
	/// </summary>
	public class ProgressCompletedEventArgs : EventArgs
	{
		private readonly object mResult;


		/// <summary>
		/// How the action ended.
		/// </summary>
		public FinalStatusEnum Status { get; }


		public ProgressCompletedEventArgs(FinalStatusEnum status, object result)
		{
			Status = status;
			mResult = result;
		}


		/// <summary>
		/// Returns the result of the action, or the default value if it is no T.
		/// </summary>
		public T GetResult<T>()
		{
			return (mResult is T result) ? result : default(T);
		}
	}
}
