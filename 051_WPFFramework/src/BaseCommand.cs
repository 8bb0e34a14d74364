namespace WPFFramework
{
	using System;
	using System.Windows.Input;

	/// <summary>
	/// Base of the commands whose parameter is of the given type.
	/// </summary>
	/// <typeparam name="T">Type of the command parameter</typeparam>
	public abstract class BaseCommand<T> : ICommand
	{
		/// <summary>
		/// Occurs when WPF asks the commands to check again whether they can execute.
		/// </summary>
		public event EventHandler CanExecuteChanged
		{
			add { CommandManager.RequerySuggested += value; }
			remove { CommandManager.RequerySuggested -= value; }
		}


		/// <summary>
		/// The command can execute with a parameter of its type.
		/// </summary>
		/// <param name="parameter">Command parameter</param>
		public virtual bool CanExecute(object parameter)
		{
			return parameter is T;
		}


		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <param name="parameter">Command parameter</param>
		public abstract void Execute(object parameter);
	}
}
