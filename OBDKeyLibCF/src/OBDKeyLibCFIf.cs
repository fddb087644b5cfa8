using System;
using System.IO.Ports;

namespace OBDKeyLibCF
{
	/// <summary>
	/// Talks to an ELM327-style OBD-II adaptor on a serial port: sets it up, then reads the
	/// vehicle's sensors with mode 01 requests. No call throws; failures return false.
	/// </summary>
	public class OBDKeyLibCFIf
	{
		/// <summary>
		/// The set-up commands, one for each step of eMode from MODE_INIT to MODE_READ_PIDS.
		/// </summary>
		private static readonly string[] SetupCommands = new string[] {
			"ATZ", "ATE0", "ATL0", "ATST64", "0100", "ATSW00", "ATSRF1", "ATDPN", "0100" };

		private Prefs_s    m_Prefs = new Prefs_s();
		private SerialPort m_Port;
		private eMode      m_Mode;
		private eProtocol  m_Protocol;

		// Mode 01 PIDs 01 to 20 that the vehicle reports, PID 01 in the top bit
		private uint       m_nSupportedPIDs;

		public OBDKeyLibCFIf(byte Port)
		{
			m_Prefs.Port      = Port;
			m_Prefs.Interface = eInterface.INTERFACE_OBDKEY;
		}

		public bool IsVehicleSpeedReported          { get { return IsPIDReported(0x0D); } }
		public bool IsEngineRPMReported             { get { return IsPIDReported(0x0C); } }
		public bool IsEngineCoolantReported         { get { return IsPIDReported(0x05); } }
		public bool IsIgnitionTimingAdvanceReported { get { return IsPIDReported(0x0E); } }

		/// <summary>
		/// Opens the port and sets the adaptor up, step by step. On a failure the port is closed
		/// and ErrorMsg names the step and the reason.
		/// </summary>
		public bool Initialise(ref string ErrorMsg)
		{
			string Response = "";
			byte [] Data = null;
			m_Mode = eMode.MODE_INIT;
			try
			{
				m_Port = new SerialPort("COM" + m_Prefs.Port.ToString(), 38400);
				m_Port.ReadTimeout  = 2000;
				m_Port.WriteTimeout = 2000;
				m_Port.Open();
			}
			catch (Exception e)
			{
				return Fail(ref ErrorMsg, e.Message);
			}

			for (; m_Mode <= eMode.MODE_READ_PIDS; m_Mode++)
			{
				string Msg = SetupCommands[(int)m_Mode - 1];
				if (!SendMsgDirect(ref Response, Msg))
					return Fail(ref ErrorMsg, "no answer");
				if (Msg == "0100")
					Data = ParseReply(Response, 0x00, 4);
				if (Response.Contains("?") || (Msg == "0100" && Data == null))
					return Fail(ref ErrorMsg, "the adaptor answered " + Response);
				if (m_Mode == eMode.MODE_GET_PROTOCOL)
				{
					switch (Response.TrimStart('A'))
					{
						case "1": m_Protocol = eProtocol.PROTOCOL_PWM; break;
						case "2": m_Protocol = eProtocol.PROTOCOL_VPW; break;
						case "3": m_Protocol = eProtocol.PROTOCOL_ISO; break;
						case "4":
						case "5": m_Protocol = eProtocol.PROTOCOL_KWP; break;
						default:  m_Protocol = eProtocol.PROTOCOL_DISABLE; break;
					}
				}
			}
			m_nSupportedPIDs = (uint)(Data[0] << 24 | Data[1] << 16 | Data[2] << 8 | Data[3]);
			return true;
		}

		public bool GetSpeed(ref int nSpeed)
		{
			byte [] Data = ReadPID(0x0D, 1);
			if (Data == null)
				return false;
			nSpeed = Data[0];
			return true;
		}

		public bool GetRPM(ref float nRPM)
		{
			byte [] Data = ReadPID(0x0C, 2);
			if (Data == null)
				return false;
			nRPM = (Data[0] * 256 + Data[1]) / 4.0f;
			return true;
		}

		public bool GetEngineCoolantTemp(ref int nTemp)
		{
			byte [] Data = ReadPID(0x05, 1);
			if (Data == null)
				return false;
			nTemp = Data[0] - 40;
			return true;
		}

		public bool GetIgnitionTimingAdv(ref float nAdv)
		{
			byte [] Data = ReadPID(0x0E, 1);
			if (Data == null)
				return false;
			nAdv = Data[0] / 2.0f - 64;
			return true;
		}

		/// <summary>
		/// Sends Msg as it is and gives back the adaptor's reply up to its prompt, less the echo.
		/// Returns false when the port is closed or the adaptor does not answer in time.
		/// </summary>
		public bool SendMsgDirect(ref string Response, string Msg)
		{
			try
			{
				m_Port.DiscardInBuffer();
				m_Port.Write(Msg + "\r");
				Response = m_Port.ReadTo(">").Replace("\n", "").Trim('\r', ' ');
				if (Response.StartsWith(Msg))
					Response = Response.Substring(Msg.Length).Trim('\r', ' ');
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public void Close()
		{
			if (m_Port != null && m_Port.IsOpen)
				m_Port.Close();
		}

		private bool Fail(ref string ErrorMsg, string Reason)
		{
			ErrorMsg = m_Mode.ToString() + ": " + Reason;
			Close();
			return false;
		}

		private bool IsPIDReported(int nPID)
		{
			return (m_nSupportedPIDs >> (32 - nPID) & 1) != 0;
		}

		/// <summary>
		/// Requests mode 01 PID nPID and gives back its nBytes data bytes, or null.
		/// </summary>
		private byte [] ReadPID(int nPID, int nBytes)
		{
			string Response = "";
			if (!SendMsgDirect(ref Response, "01" + nPID.ToString("X2")))
				return null;
			return ParseReply(Response, nPID, nBytes);
		}

		/// <summary>
		/// Gives back the data bytes of a reply such as "41 0D 58" to PID nPID, or null when its
		/// last line is not that answer.
		/// </summary>
		private static byte [] ParseReply(string Response, int nPID, int nBytes)
		{
			string [] Tokens = Response.Substring(Response.LastIndexOf('\r') + 1).Split(' ');
			if (Tokens.Length < nBytes + 2 || Tokens[0] != "41" || Tokens[1] != nPID.ToString("X2"))
				return null;
			byte [] Data = new byte[nBytes];
			try
			{
				for (int i = 0; i < nBytes; i++)
					Data[i] = Convert.ToByte(Tokens[i + 2], 16);
			}
			catch (FormatException)
			{
				return null;
			}
			return Data;
		}
	}
}
