/*
 * Holds preferences for port, logging level, demo mode and interface.
 */
namespace OBDKeyLibCF
{
	internal class Prefs_s
	{
		public System.Byte Port;
		public eLogging Log;
		public System.Boolean bDemoMode;
		public eInterface Interface;
	}
}
