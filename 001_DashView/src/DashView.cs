using System.Windows.Forms;
using OBDKeyLibCF;

namespace DashView
{
	/// <summary>
	/// Internal, so the delegate is visible only within this assembly.
	/// </summary>
	internal delegate void ChangeHandler();
}
