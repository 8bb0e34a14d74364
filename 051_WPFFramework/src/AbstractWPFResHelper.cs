namespace WPFFramework
{
	using System;

	using WinAppFoundation;

	/// <summary>
	/// Base of the resource helpers of WPF applications. The application sets its helper as <see cref="CurrentResHelper"/>;
	/// the static <see cref="GetString"/> then serves the application and this library alike.
	/// </summary>
	public abstract class AbstractWPFResHelper : AbstractResHelper
	{
		/// <summary>
		/// Resource helper of the running application.
		/// </summary>
		public static IResHelper CurrentResHelper { get; set; }


		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractWPFResHelper"/> class.
		/// </summary>
		/// <param name="resourceType">Generated resource class (with a static ResourceManager property)</param>
		protected AbstractWPFResHelper(Type resourceType)
			: base(resourceType, true)
		{
		}


		/// <summary>
		/// Returns the string of the given name from the application's helper formatted with the arguments;
		/// without one, from the global helpers (the name itself when none holds it).
		/// </summary>
		/// <param name="stringName">Name of the string</param>
		/// <param name="args">Values for the placeholders</param>
		public static new string GetString(string stringName, params object[] args)
		{
			return (CurrentResHelper ?? WinAppFoundation.ResHelper.CurrentResHelper).GetString(stringName, args);
		}
	}
}
