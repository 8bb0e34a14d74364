using System;
using System.Web.UI;

using CMS.Base;
using CMS.Helpers;

namespace CMS.Helpers
{
	#region "Context class"

	/// <summary>
	/// Context class for PageHelper.
	/// </summary>
	[Obsolete("This class is obsolete, use class PageContext.")]
	public class PageHelper : AbstractContext<PageContext>, INotCopyThreadItem
	{
		/// <summary>
		/// Current page.
		/// </summary>
		public static Page CurrentPage
		{
			// The value is read from PageContext on every get, so code using PageHelper and code
			// using PageContext always see the same page.
			get
			{
				return PageContext.CurrentPage;
			}
			set
			{
				PageContext.CurrentPage = value;
			}
		}


		/// <summary>
		/// Fires before the page init is complete.
		/// </summary>
		public static event EventHandler BeforeInitComplete
		{
			// Handlers are stored only on PageContext, so a handler added here fires for events
			// raised there.
			add
			{
				PageContext.BeforeInitComplete += value;
			}
			// Removal goes through PageContext too, so a handler added through either class can be
			// removed through either.
			remove
			{
				PageContext.BeforeInitComplete -= value;
			}
		}


		/// <summary>
		/// Fires when the page init is complete.
		/// </summary>
		public static event EventHandler InitComplete
		{
			add
			{
				PageContext.InitComplete += value;
			}
			remove
			{
				PageContext.InitComplete -= value;
			}
		}


		/// <summary>
		/// Fires on the page pre-render.
		/// </summary>
		public static event EventHandler PreRender
		{
			add
			{
				PageContext.PreRender += value;
			}
			remove
			{
				PageContext.PreRender -= value;
			}
		}
	}

	#endregion
}
