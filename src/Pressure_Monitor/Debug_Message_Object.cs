/*
 * Holds one sample of fuel and air pressure and temperature, stamped with the local time at
 * construction, with all readings zero.
 */
using System;

namespace Pressure_Monitor{
	internal class Debug_Message_Object
	{
		public DateTime Event_Time_Stamp;
		public float Fuel_Pressure;
		public float Air_Pressure;
		public float Fuel_Temp;
		public float Air_Temp;
		
		public Debug_Message_Object()
		{
			Event_Time_Stamp = DateTime.Now;
			Fuel_Pressure = 0;
			Air_Pressure = 0;
			Fuel_Temp = 0;
			Air_Temp = 0;
		}
	}
}
