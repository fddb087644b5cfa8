namespace OBDKeyLibCF
{
	/// <summary>
	/// Only one adapter type exists here, so Interface always holds INTERFACE_OBDKEY or a cast
	/// value outside the enum.
	/// </summary>
	internal enum eInterface
	{
		/// <summary>
		/// OBDKey
		/// </summary>
		INTERFACE_OBDKEY
	}
}
