using System.Windows.Forms;
using OBDKeyLibCF;

namespace DashView
{
	/// <summary>
	/// Internal, so the delegate is visible only within this assembly.
	/// </summary>
	internal delegate void ChangeHandler();

	internal class Program
	{
		/// <summary>
		/// The start: args[0] is the number of the adaptor's COM port.
		/// </summary>
		[System.STAThread]
		static void Main(string[] args)
		{
			OBDKeyLibCFIf LibIf = new OBDKeyLibCFIf(System.Convert.ToByte(args[0]));
			MainDashView Dash = new MainDashView(ref LibIf);
			WinApi.SetWinFullScreen(Dash.Handle);
			Application.Run(Dash);
		}
	}
}
