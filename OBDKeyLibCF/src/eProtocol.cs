namespace OBDKeyLibCF
{
	/// <summary>
	/// PROTOCOL_DISABLE is first, so an unset eProtocol field reads as disabled rather than as a
	/// bus protocol.
	/// </summary>
	internal enum eProtocol
	{
		/// <summary>
		/// Disable protocol
		/// </summary>
		PROTOCOL_DISABLE,
		/// <summary>
		/// ISO
		/// </summary>
		PROTOCOL_ISO,
		/// <summary>
		/// VPW
		/// </summary>
		PROTOCOL_VPW,
		/// <summary>
		/// PWM
		/// </summary>
		PROTOCOL_PWM,
		/// <summary>
		/// KWP
		/// </summary>
		PROTOCOL_KWP
	}
}
