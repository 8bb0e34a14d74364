namespace WPFFramework
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using WinAppFoundation;

	/// <summary>
	/// Selects an IIS web site; the sites are read again on Reload.
	/// </summary>
	public class WebSiteSelectorViewModel : BaseViewModel
	{
		private readonly IISManager mIISManager;
		private string mValue;


		public BaseViewModel Parent { get; }


		/// <summary>
		/// Names of the web sites.
		/// </summary>
		public List<string> WebSites { get; private set; }


		/// <summary>
		/// Name of the selected web site.
		/// </summary>
		public string Value
		{
			get
			{
				return mValue;
			}
			set
			{
				mValue = value;
				NotifyChange(nameof(Value));
				NotifyChange(nameof(CurrentPhysicalPath));
				UpdateValue?.Invoke(value);
			}
		}


		/// <summary>
		/// Called with the newly selected web site.
		/// </summary>
		public Action<string> UpdateValue { get; set; }


		/// <summary>
		/// Physical path of the selected web site's root, or null.
		/// </summary>
		public string CurrentPhysicalPath
		{
			get
			{
				WebSite site = mIISManager.Sites.FirstOrDefault(s => String.Equals(s.Name, Value, StringComparison.OrdinalIgnoreCase));
				string path = site?.Applications["/"]?.VirtualDirectories.FirstOrDefault(d => d.Path == "/")?.PhysicalPath;
				return (path != null) ? Environment.ExpandEnvironmentVariables(path) : null;
			}
		}


		public WebSiteSelectorViewModel(BaseViewModel parent, IISManager iisManager)
		{
			Parent = parent;
			mIISManager = iisManager;
			OnReload += (sender, e) => LoadWebSites();
			LoadWebSites();
		}


		private void LoadWebSites()
		{
			WebSites = mIISManager.Sites.Select(s => s.Name).ToList();
			NotifyChange(nameof(WebSites));
		}
	}
}
