/*
 * Builds comma-terminated command text, the device number in decimal followed by a command code.
 */
namespace Pressure_Monitor{
	internal class Message_Builder_Class
	{
		public string Get_Load_Version_Command(byte Device_ID)
		{
			return Device_ID + "," + "1" + ","; 
		}
		
		public string Get_Do_Reset_To_Device_Command(byte Device_ID)
		{
			return Device_ID + "," + "2" + ","; 
		}
	}
}
