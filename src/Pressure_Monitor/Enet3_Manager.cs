/*
 * Frames, sends and parses serial messages. Outgoing frames are wrapped in '<' and '>', use 0x10
 * escapes and carry a byte checksum. Read_Data_From_Comm first discards the port's echo of each
 * sent byte, then feeds the rest to Process_Recieved_Byte one byte at a time. That parser builds
 * Incoming_Data_Buffer across calls, so callers inspect it, or Is_Ack_Recieved and
 * Is_Nck_Recieved, after a true return and before more bytes are read. Time_Intterupt must be
 * called periodically to age the timers.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace Pressure_Monitor{
	internal class Process_Message_Result
	{
		public byte Message_Result;
        public string Text_Result;
		public Process_Message_Result()
		{
			Message_Result = 0;
			Text_Result = "";
		}
	}
	internal class Enet3_Manager
	{
		/// <summary>
		/// Unescaped content between '&lt;' and '&gt;'; after a valid end marker the checksum byte
		/// has been removed.
		/// </summary>
		public List<byte> Incoming_Data_Buffer;
		public byte Recieving;
		/// <summary>
		/// Nonzero after a 0x10 byte, so the next byte is decoded as an escape code.
		/// </summary>
		public byte ExpectingPadded;
        /// <summary>
        /// Bytes still expected back as the echo of the last send; they are read and thrown away.
        /// </summary>
        public int Total_Bytes_Send_Cnt;
        public int Max_Time_To_Wait_For_Echoo_Timeout_Timer;
		public int Wait_For_Ack_Timeout_Timer;

		public Enet3_Manager()
		{
			Incoming_Data_Buffer = new List<byte>();
			Recieving = 0;
			ExpectingPadded = 0;
            Total_Bytes_Send_Cnt = 0;
			Max_Time_To_Wait_For_Echoo_Timeout_Timer = 0;
			Wait_For_Ack_Timeout_Timer = 0;
		}

		/// <summary>
		/// Each timer drops by one per call and stops at zero. When the echo wait reaches zero,
		/// outstanding echo bytes are forgotten, so later bytes are parsed as data. The 1000 loaded
		/// by a send lasts 1000 calls.
		/// </summary>
		public void Time_Intterupt()
		{
			if (Wait_For_Ack_Timeout_Timer != 0)
			{
				Wait_For_Ack_Timeout_Timer = Wait_For_Ack_Timeout_Timer - 1;
			}
			if (Max_Time_To_Wait_For_Echoo_Timeout_Timer > 0)
			{
				Max_Time_To_Wait_For_Echoo_Timeout_Timer--;
				if (Max_Time_To_Wait_For_Echoo_Timeout_Timer == 0) {
                    Total_Bytes_Send_Cnt = 0;
				}
			}
		}

		/// <summary>
		/// Stops at the first complete frame, which leaves later bytes for the next call. Returns
		/// false for no complete frame, for a framing error (after a reset) or on any exception.
		/// </summary>
		public bool Read_Data_From_Comm(SerialPort Port_Connection)
		{
			try {
				if (Port_Connection != null) {
	                if (Port_Connection.BytesToRead != 0) {
	                    while (Port_Connection.BytesToRead != 0) {
	                        if (Total_Bytes_Send_Cnt > 0) {
	                            Port_Connection.ReadByte();
	                            Total_Bytes_Send_Cnt--;
	                        }
	                        else {
	                            // A non-echo byte means the echo is over, so the echo timer is
	                            // stopped.
	                            Max_Time_To_Wait_For_Echoo_Timeout_Timer = 0;
	                            byte RcvdByte = (byte)Port_Connection.ReadByte();
	                            switch (Process_Recieved_Byte(RcvdByte)) {
	                                case 2:
	                                    //message received
	                                    Globals.Led_Rx_Cnt = 5;
	                                    return true;
	                                case 3:
	                                    //start over
	                                    Do_Init();
	                                    return false;
	                            }
	                        }
	                    }
	                }
	            }
			} catch {
				return false;
			}
			return false;
		}

		/// <summary>
		/// Returns 1 to keep reading, 2 for a frame with a matching checksum and 3 for an error. A
		/// '&lt;' (60) restarts the frame from any state.
		/// </summary>
		private byte Process_Recieved_Byte(byte RcvdByte)
		{
			if (RcvdByte == 60) {
				Do_Init();
				Recieving = 1;
				return 1;
			}

			if (Recieving != 0 && RcvdByte == 62) {
				//handle CHECK Sum
				byte TotalCheckSum = 0;
				// A leading 255 is left out of the sum. For the ACK frame [255,255,255] only index
				// 1 is summed, giving 255, which matches the last byte, so the buffer becomes
				// [255,255].
				if (Incoming_Data_Buffer.Count >= 2) {
					if (Incoming_Data_Buffer[0] == 255) {
						if (1 < Incoming_Data_Buffer.Count - 1) {
							for (int cnt = 1; cnt <= Incoming_Data_Buffer.Count - 2; cnt++) {
								TotalCheckSum = (byte)(TotalCheckSum + Incoming_Data_Buffer[cnt]);
							}
						}
					}
					else {
						if (0 < Incoming_Data_Buffer.Count - 1) {
							for (int cnt = 0; cnt <= Incoming_Data_Buffer.Count - 2; cnt++) {
								TotalCheckSum = (byte)(TotalCheckSum + Incoming_Data_Buffer[cnt]);
							}
						}
					}

					if (TotalCheckSum == Incoming_Data_Buffer[Incoming_Data_Buffer.Count - 1]) {
						//'discard the checksum
						Incoming_Data_Buffer.RemoveAt(Incoming_Data_Buffer.Count - 1);
						if (Incoming_Data_Buffer.Count == 2) {
							if (Incoming_Data_Buffer[0] == 255 && Incoming_Data_Buffer[1] == 255) {
								Wait_For_Ack_Timeout_Timer = 0; //stop waiting for ACK
							}
						}
						return 2;
					}
					else {
						return 3;
					}
				}
               return 3;
			}
			// An escape turns 0x10 0x01 into '<', 0x10 0x02 into '>' and 0x10 0x10 into 0x10; any
			// other code is an error.
			if (Recieving != 0) {
				if (ExpectingPadded != 0) {
					switch (RcvdByte) {
						case 1:	//LESS THAN
							Incoming_Data_Buffer.Add(60);
							break;
						case 2:	//GREATER THAN
							Incoming_Data_Buffer.Add(62);
							break;
						case 16:	//0x10
							Incoming_Data_Buffer.Add(16);
							break;
						default:
							return 3;
					}
					ExpectingPadded = 0;
					return 1;
				}
				else {
					if (RcvdByte == 16) {
						ExpectingPadded = 1;
						return 1;
					}

					Incoming_Data_Buffer.Add(RcvdByte);
					return 1;
				}
			}
            // Bytes outside a frame are errors, so the caller resets.
            return 3;
		}

		/// <summary>
		/// Sends '&lt;', header 0, two protocol bytes, Device_ID, one byte per character of Data,
		/// the checksum and '&gt;'. The checksum is the wrapping sum of the unescaped bytes between
		/// the markers. Example, non-Zaltazo, ID 7, Data "1": 0+48+3+7+49 = 107, sent as 3C 00 30
		/// 03 07 31 6B 3E. A character above 255, a null Data or a failed write returns false.
		/// </summary>
		public bool Send_Command_To_Comm(SerialPort Port_Connection, string Data, bool Zaltazo_Protocol, byte Device_ID)
		{
			try {
				List<byte> Message = new List<byte>();

                byte Check_Sum = 0;
                Insert_Byte_Into_Array(ref Message,ref Check_Sum, 0x3C, false, false); //<

                Insert_Byte_Into_Array(ref Message,ref Check_Sum, 0, true, true); //Header

                if (Zaltazo_Protocol) {
                    Insert_Byte_Into_Array(ref Message, ref Check_Sum, 0x2C, true, true); //' ,
                    // In the checksum, 0x2C plus 242 is 286, which wraps to 30.
                    Insert_Byte_Into_Array(ref Message, ref Check_Sum, 242, true, true);
                }
                else {
                    Insert_Byte_Into_Array(ref Message, ref Check_Sum, 48, true, true);
                    Insert_Byte_Into_Array(ref Message, ref Check_Sum, 3, true, true);
                }
                Insert_Byte_Into_Array(ref Message, ref Check_Sum, Device_ID, true, true);

				for (int i = 0; i <= Data.Length - 1; i++) {
                    Insert_Byte_Into_Array(ref Message, ref Check_Sum, System.Convert.ToByte(Data[i]), true, true);
				}
                //checksum
                Insert_Byte_Into_Array(ref Message, ref Check_Sum, Check_Sum, true, false);

                Insert_Byte_Into_Array(ref Message, ref Check_Sum, 0x3E, false, false); //' >
				
				byte[] Buff = Message.ToArray();
				
                Port_Connection.Write(Buff, 0, Buff.Length);
                Globals.Led_Tx_Cnt = 5;
                // The echo of all these bytes is later discarded by Read_Data_From_Comm.
                Total_Bytes_Send_Cnt = Buff.Length; //waiting to get back the echo
                Max_Time_To_Wait_For_Echoo_Timeout_Timer = 1000; //' wait max 1 sec 

                return true;
					
			} catch {}
			return false;
		}

		/// <summary>
		/// The checksum takes the raw byte before escaping. The frame markers pass both flags
		/// false, so they stay literal and are not summed.
		/// </summary>
		private void Insert_Byte_Into_Array(ref List<byte> Data_List, ref byte Check_Sum, byte Data_Byte, bool Pad_If_Need_To, bool Add_To_CheckSum)
		{
            if (Add_To_CheckSum) {
                Check_Sum = (byte)(Check_Sum + Data_Byte);
            }

            if (!Pad_If_Need_To) {
                Data_List.Add(Data_Byte);
            } else {
                switch (Data_Byte) {
                    case 0x3c:  //'<
                        Data_List.Add(0x10);
                        Data_List.Add(0x01);
                        break;
                    case 0x3e:  //'>
                        Data_List.Add(0x10);
                        Data_List.Add(0x02);
                        break;
                    case 0x10:  //'0x10
                        Data_List.Add(0x10);
                        Data_List.Add(0x10);
                        break;
                    default:
                        Data_List.Add(Data_Byte);
                        break;
                }
            }
		}

		/// <summary>
		/// The echo byte count and the ack timer are left as they are.
		/// </summary>
		public void Do_Init()
		{
			Incoming_Data_Buffer.Clear();
			Recieving = 0;
			ExpectingPadded = 0;
			Max_Time_To_Wait_For_Echoo_Timeout_Timer = 0;
		}

		/// <summary>
		/// These frames need no escaping. Their last content byte already meets the checksum rule
		/// of Process_Recieved_Byte: 255 after a leading 255 for ACK, and 0+0 for NACK.
		/// </summary>
		public bool Send_ACK_Or_NCK(SerialPort Port_Connection, bool ACK)
		{
			List<byte> Message;
			

			if (ACK) {
				Message = new List<byte>();
                Message.Add(0x3C); //<
                Message.Add(255); //ack byte 0
                Message.Add(255); //ack byte 1
                Message.Add(255); //ack  byte 2
                Message.Add(0x3E); //>
			}
			else
			{
				Message = new List<byte>();
                Message.Add(0x3C); //<
                Message.Add(0); //nack byte 0
                Message.Add(0); //nack byte 1
                Message.Add(0); //nack byte 2
                Message.Add(0x3E); //> end char for nack
			}

			try {
				byte[] Buff = Message.ToArray();
                Port_Connection.Write(Buff, 0, Buff.Length);
                Globals.Led_Tx_Cnt = 5;
                Total_Bytes_Send_Cnt = Buff.Length; //waiting to get back the echo
                Max_Time_To_Wait_For_Echoo_Timeout_Timer = 1000; //' wait max 1 sec 
                return true;
					
			} catch {}
			return false;
		}

		/// <summary>
		/// Works only after the checksum byte has been removed, so an ACK frame shows as exactly
		/// two 255 bytes.
		/// </summary>
		public bool Is_Ack_Recieved()
		{
			if (Incoming_Data_Buffer.Count == 2) {
				if (Incoming_Data_Buffer[0] == 255 && Incoming_Data_Buffer[1] == 255) {
					return true;
				}
			}
			return false;
		}

		public bool Is_Nck_Recieved()
		{
			if (Incoming_Data_Buffer.Count == 2) {
				if (Incoming_Data_Buffer[0] == 0 && Incoming_Data_Buffer[1] == 0) {
					return true;
				}
			}
			return false;
		}
	}
}
