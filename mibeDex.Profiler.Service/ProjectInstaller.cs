/*
 * Installs the Windows service, replacing the LocalSystem account set in InitializeComponent with
 * one chosen by the ServiceType install parameter before base installation runs.
 */
using System.ComponentModel;
using System.Collections;
using System.ServiceProcess;
using System.Configuration.Install;

namespace mibeDex.Profiler.Service
{
	[RunInstaller(true)]
	public partial class ProjectInstaller : System.Configuration.Install.Installer
	{
		public ProjectInstaller()
		{
			// This call is required by the Designer.
			InitializeComponent();
		}

		public override void Install(IDictionary stateSaver)
		{
			// The account has to be chosen before base.Install runs, because base installation
			// registers the service with whatever credentials are set at that point.
			SetServiceAttributes();
			base.Install(stateSaver);
		}

		private void SetServiceAttributes() 
		{
			// If ServiceType matches no case, the switch does nothing and the LocalSystem account
			// from InitializeComponent stays in effect.
			string serviceType = Context.Parameters["ServiceType"].ToString();
			switch(serviceType)
			{
				case "LocalSystem":
					serviceProcessInstaller1.Account = ServiceAccount.LocalSystem;
					break;
				case "NetworkService":
					serviceProcessInstaller1.Account = ServiceAccount.NetworkService;
					break;
				case "LocalService":
					serviceProcessInstaller1.Account = ServiceAccount.LocalService;
					break;
				case "UserAccount":
					serviceProcessInstaller1.Account = ServiceAccount.User;
					// Only the UserAccount case reads the UserAccount and Password parameters and
					// sets them as the service's logon identity.
					string userAccount = Context.Parameters["UserAccount"].ToString();
					string password = Context.Parameters["Password"].ToString();
					serviceProcessInstaller1.Username = userAccount;
					serviceProcessInstaller1.Password = password;
					break;
			}
		}
	}
}
