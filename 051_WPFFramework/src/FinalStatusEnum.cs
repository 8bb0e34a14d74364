namespace WPFFramework
{
	/// <summary>
	/// How a long-running action ended.
	/// </summary>
	public enum FinalStatusEnum
	{
		Success,

		/// <summary>
		/// The action stopped before changing anything; the wizard goes back.
		/// </summary>
		Back,

		Cancel
	}
}
