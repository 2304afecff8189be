/*
 * Starts the WinForms application. The main form runs only when the registration check returns
 * Pass; otherwise Main returns without showing any window.
 */
using System;
using System.Windows.Forms;

using Registration;

namespace SecuritySystem
{
	internal static class Program
	{
		/// <summary>
		/// Main entry point
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			
			RegistrationCore registrationCore = new RegistrationCore(GetAssemblyInfo.AssemblyTitle,
			                                                         14,
			                                                         "http://updates.example/security_system_update.xml");
			if (registrationCore.PassOrExit() == RegistrationCore.SelectorStates.Pass)
				Application.Run(new MainFrm());
		}
	}
}
