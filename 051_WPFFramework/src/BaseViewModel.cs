namespace WPFFramework
{
	using System;
	using System.ComponentModel;
	using System.Linq;

	/// <summary>
	/// Base of the view models: notifies bound views of changed properties and lets its owner reload it.
	/// </summary>
	public class BaseViewModel : INotifyPropertyChanged
	{
		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;


		/// <summary>
		/// Occurs when the view model is reloaded.
		/// </summary>
		public event EventHandler OnReload;


		/// <summary>
		/// Reloads the view model: everyone subscribed to <see cref="OnReload"/> refreshes its data.
		/// </summary>
		public void Reload()
		{
			OnReload?.Invoke(this, EventArgs.Empty);
		}


		/// <summary>
		/// Notifies the views that the property has changed.
		/// </summary>
		/// <param name="propertyName">Name of the property</param>
		protected void NotifyChange(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}


		/// <summary>
		/// Returns true if the change notification is about one of the given properties.
		/// </summary>
		/// <param name="args">Change notification</param>
		/// <param name="propertyNames">Names of the properties</param>
		public static bool IsExpectedArgument(PropertyChangedEventArgs args, params string[] propertyNames)
		{
			return propertyNames.Contains(args.PropertyName);
		}
	}
}
