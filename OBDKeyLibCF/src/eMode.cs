namespace OBDKeyLibCF
{
	/// <summary>
	/// Members are numbered in declaration order, so inserting or reordering them changes the
	/// stored values of every later step. MODE_NULL is the default for an unset field. The order
	/// runs from adapter setup through the ECU test and protocol query to the reads and the
	/// clearing of codes.
	/// </summary>
	internal enum eMode
	{
		/// <summary>
		/// NULL
		/// </summary>
		MODE_NULL,
		/// <summary>
		/// Init
		/// </summary>
		MODE_INIT,
		/// <summary>
		/// ECHO off
		/// </summary>
		MODE_ECHO_OFF,
		/// <summary>
		/// Linefeed off
		/// </summary>
		MODE_LINEFEED_OFF,
		/// <summary>
		/// Set timeout
		/// </summary>
		MODE_SET_TIMEOUT,
		/// <summary>
		/// Test ECU via request 0100
		/// </summary>
		MODE_ECU_0100,
		/// <summary>
		/// KWP keep alive off
		/// </summary>
		MODE_SET_KWPKAMOFF,
		/// <summary>
		/// PWM address filter
		/// </summary>
		MODE_SET_PWMADDRFILTER,
		/// <summary>
		/// Get protocol
		/// </summary>
		MODE_GET_PROTOCOL,
		/// <summary>
		/// Read PIDs
		/// </summary>
		MODE_READ_PIDS,
		/// <summary>
		/// Read sensors
		/// </summary>
		MODE_READ_SENSORS,
		/// <summary>
		/// Read MIL
		/// </summary>
		MODE_READ_MIL,
		/// <summary>
		/// Read active codes
		/// </summary>
		MODE_READ_ACTIVE_CODES,
		/// <summary>
		/// Read pending codes
		/// </summary>
		MODE_READ_PENDING_CODES,
		/// <summary>
		/// Clear codes
		/// </summary>
		MODE_CLEAR_CODES
	}
}
