namespace WPFFramework
{
	using System;
	using System.Data.SqlClient;

	/// <summary>
	/// Connection to a SQL server entered by the user; ConnectCommand tests it.
	/// </summary>
	public class SQLConnectionViewModel : BaseViewModel
	{
		private string mServerAddress;
		private string mDatabaseName;
		private string mUserName;
		private string mPassword;
		private bool mIsWindowsAccount;
		private bool mDeleteExisting;
		private string mConnectionError;
		private bool mConnected;


		/// <summary>
		/// Occurs when the user asks to install right away.
		/// </summary>
		public event Action NotifyInstall;


		public string ServerAddress { get => mServerAddress; set => Set(ref mServerAddress, value, nameof(ServerAddress)); }


		public string DatabaseName { get => mDatabaseName; set => Set(ref mDatabaseName, value, nameof(DatabaseName)); }


		public string UserName { get => mUserName; set => Set(ref mUserName, value, nameof(UserName)); }


		public string Password { get => mPassword; set => Set(ref mPassword, value, nameof(Password)); }


		public bool IsWindowsAccount { get => mIsWindowsAccount; set => Set(ref mIsWindowsAccount, value, nameof(IsWindowsAccount)); }


		public bool DeleteExisting { get => mDeleteExisting; set => Set(ref mDeleteExisting, value, nameof(DeleteExisting)); }


		/// <summary>
		/// Lowest supported server version ("11.x.x.x").
		/// </summary>
		public string RequiredServerVersion { get; set; }


		public bool InstallToExistingAdministration { get; set; }


		/// <summary>
		/// Returns the first problem of the connection (empty server or database, failed connection), or an empty string.
		/// </summary>
		public string Validate()
		{
			if (String.IsNullOrWhiteSpace(ServerAddress))
			{
				return AbstractWPFResHelper.GetString("sql.noserver");
			}
			if (String.IsNullOrWhiteSpace(DatabaseName))
			{
				return AbstractWPFResHelper.GetString("sql.emptydbname");
			}
			if (!mConnected)
			{
				return mConnectionError ?? AbstractWPFResHelper.GetString("sql.connectionfailed");
			}

			return String.Empty;
		}


		/// <summary>
		/// Empties the connection.
		/// </summary>
		public void Clear()
		{
			ServerAddress = DatabaseName = UserName = Password = null;
			IsWindowsAccount = DeleteExisting = false;
		}


		/// <summary>
		/// Starts the installation.
		/// </summary>
		public void Install()
		{
			NotifyInstall?.Invoke();
		}


		private void Set<T>(ref T field, T value, string propertyName)
		{
			field = value;
			mConnected = false;
			mConnectionError = null;
			NotifyChange(propertyName);
		}


		/// <summary>
		/// Opens a connection to the server and checks its version.
		/// </summary>
		public class ConnectCommand : BaseCommand<SQLConnectionViewModel>
		{
			public override void Execute(object parameter)
			{
				var viewModel = (SQLConnectionViewModel)parameter;
				var builder = new SqlConnectionStringBuilder { DataSource = viewModel.ServerAddress ?? String.Empty, ConnectTimeout = 15 };
				if (viewModel.IsWindowsAccount)
				{
					builder.IntegratedSecurity = true;
				}
				else
				{
					builder.UserID = viewModel.UserName ?? String.Empty;
					builder.Password = viewModel.Password ?? String.Empty;
				}

				try
				{
					using (var connection = new SqlConnection(builder.ConnectionString))
					{
						connection.Open();
						int required = Int32.Parse((viewModel.RequiredServerVersion ?? "0").Split('.')[0]);
						bool supported = new Version(connection.ServerVersion).Major >= required;
						viewModel.mConnected = supported;
						viewModel.mConnectionError = supported ? null : AbstractWPFResHelper.GetString("sql.unsupportedversion");
					}
				}
				catch (Exception ex) when (ex is SqlException || ex is InvalidOperationException || ex is ArgumentException)
				{
					viewModel.mConnected = false;
					viewModel.mConnectionError = AbstractWPFResHelper.GetString("sql.connectionfailed") + " " + ex.Message;
				}

				viewModel.NotifyChange(nameof(Validate));
			}
		}
	}
}
