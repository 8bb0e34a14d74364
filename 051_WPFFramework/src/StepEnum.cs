namespace WPFFramework
{
	using System;

	/// <summary>
	/// Steps of the installer wizard. The progress viewer returns to one of them when an action goes back.
	/// </summary>
	[Flags]
	public enum StepEnum
	{
		None = 0,

		Welcome = 1,

		LicenseAgreement = 2,

		Home = 4,

		Custom = 8,

		Installation = 16,

		Uninstall = 32,

		Modify = 64,

		ModuleUsageTracking = 128,

		ModifyComponents = 256,

		/// <summary>
		/// Steps that start a path of the wizard; switching between them clears the profile.
		/// </summary>
		MainStep = Home | Custom | Uninstall | Modify | ModuleUsageTracking
	}
}
