namespace WPFFramework
{
	/// <summary>
	/// Direction of a navigation among items.
	/// </summary>
	public enum NavigationDirectionEnum
	{
		/// <summary>
		/// To the previous item
		/// </summary>
		Left,

		/// <summary>
		/// To the next item
		/// </summary>
		Right
	}
}
