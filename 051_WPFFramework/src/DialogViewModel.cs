namespace WPFFramework
{
	using System;
	using System.Windows.Input;

	/// <summary>
	/// View model of a question dialog with a positive (default "dialog.yes") and a negative button.
	/// </summary>
	public class DialogViewModel : BaseViewModel
	{
		private string mPositiveButtonText = AbstractWPFResHelper.GetString("dialog.yes");
		private bool mNegativeButtonVisible = true;


		/// <summary>
		/// Occurs when the user closes the dialog by one of its buttons.
		/// </summary>
		public event EventHandler<DialogClosedEventArgs> DialogClosed;


		/// <summary>
		/// Header of the dialog.
		/// </summary>
		public string Header { get; }


		/// <summary>
		/// Detail text of the dialog.
		/// </summary>
		public string Detail { get; }


		/// <summary>
		/// Text of the positive button.
		/// </summary>
		public string PositiveButtonText
		{
			get
			{
				return mPositiveButtonText;
			}
			set
			{
				mPositiveButtonText = value;
				NotifyChange("PositiveButtonText");
			}
		}


		/// <summary>
		/// Whether the negative button is shown.
		/// </summary>
		public bool NegativeButtonVisible
		{
			get
			{
				return mNegativeButtonVisible;
			}
			set
			{
				mNegativeButtonVisible = value;
				NotifyChange("NegativeButtonVisible");
			}
		}


		/// <summary>
		/// Closes the dialog with a positive result (command parameter: this dialog).
		/// </summary>
		public ICommand PositiveCommand { get; } = new CloseCommand(true);


		/// <summary>
		/// Closes the dialog with a negative result (command parameter: this dialog).
		/// </summary>
		public ICommand NegativeCommand { get; } = new CloseCommand(false);


		/// <summary>
		/// Initializes a new instance of the <see cref="DialogViewModel"/> class.
		/// </summary>
		/// <param name="header">Header</param>
		/// <param name="detail">Detail text</param>
		public DialogViewModel(string header, string detail)
		{
			Header = header;
			Detail = detail;
		}


		/// <summary>
		/// Closes the dialog with the given result.
		/// </summary>
		private class CloseCommand : BaseCommand<DialogViewModel>
		{
			private readonly bool mDialogResult;


			public CloseCommand(bool dialogResult)
			{
				mDialogResult = dialogResult;
			}


			public override void Execute(object parameter)
			{
				var dialog = parameter as DialogViewModel;
				dialog?.DialogClosed?.Invoke(dialog, new DialogClosedEventArgs(mDialogResult));
			}
		}
	}
}
