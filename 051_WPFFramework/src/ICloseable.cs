namespace WPFFramework
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// View model of a window that asks its window to close and decides whether the window may close.
	/// </summary>
	public interface ICloseable
	{
		/// <summary>
		/// Occurs when the window should be closed.
		/// </summary>
		event EventHandler RequestClose;


		/// <summary>
		/// Raises <see cref="RequestClose"/>.
		/// </summary>
		void RaiseRequestClose();


		/// <summary>
		/// Handles the closing of the window; may cancel it.
		/// </summary>
		/// <param name="sender">Closing window</param>
		/// <param name="e">Closing arguments</param>
		void OnClosing(object sender, CancelEventArgs e);
	}
}
