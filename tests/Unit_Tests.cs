/*
 * Starts the window with Running_Program next to a Pressure_Unit serving two samples from a
 * temporary file, or next to a bare Pty_Line that the test reads and writes itself. It checks
 * connecting, live samples, reset, disconnect and the second framing. Every test opens the line
 * before the window, and the stacked using blocks dispose the window first and the line last. The
 * unit writes its log to a StringWriter, and the tests search it for what the unit received. They
 * read it under the same lock that Pressure_Unit takes when it writes.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Pressure_Unit;
using Xunit;

namespace Pressure_Monitor.Tests
{
    // The jobs that talk to the unit, against the unit's stand-in (or the test playing the unit) on a pseudo-terminal
    public class Unit_Tests : IDisposable
    {
        /// <summary>
        /// Pty_Line links its pseudo-terminal to this path, and Connect then selects the path in
        /// the port list.
        /// </summary>
        private const string Port = "/dev/ttyUSB90";
        private readonly string Samples_File = Path.GetTempFileName();
        private readonly StringWriter Unit_Log = new StringWriter();

        public Unit_Tests()
        {
            // Two samples, one per line. The -2.50 checks that a negative value survives the
            // unit's x100 integer form (-250) and comes back as -2.50.
            File.WriteAllLines(Samples_File, new string[] { "15.20 8.10 25.50 27.00", "16.40 8.95 -2.50 27.10" });
        }

        public void Dispose()
        {
            File.Delete(Samples_File);
        }

        private Pressure_Unit.Pressure_Unit Start_Unit()
        {
            // With these versions the unit answers load version with "1,2,05,1,03", which the
            // program shows as "SV: 2.05 , HV: 1.03".
            Pressure_Unit.Pressure_Unit Unit = new Pressure_Unit.Pressure_Unit(Port, Samples_File, "2.05", "1.03", Unit_Log);
            Unit.Start();
            return Unit;
        }

        private string Get_Unit_Log()
        {
            lock (Unit_Log)
            {
                return Unit_Log.ToString();
            }
        }

        // Chooses the unit's port in the list and presses Connect
        private static void Connect(Running_Program Program)
        {
            // The port is selected on the UI thread before the click is queued.
            Program.Get(() => Program.Find<ComboBox>("ComComboBox").SelectedItem = Port);
            Program.Click("ConnectButton");
        }

        private static string Get_Text(Running_Program Program, string Name)
        {
            return Program.Get(() => Program.Find<ToolStripItem>(Name).Text);
        }

        private static bool Is_Enabled(Running_Program Program, string Name)
        {
            return Program.Get(() => Program.Find<Control>(Name).Enabled);
        }

        [Fact]
        public void Connect_Shows_The_Unit_Version_And_Acknowledges_It()
        {
            using (Start_Unit())
            using (Running_Program Program = new Running_Program())
            {
                Connect(Program);

                // The connected box must be answered first; the version and status labels are
                // checked after it.
                Assert.Equal("The Device Is Connected", Program.Answer_Message_Box());
                Assert.Equal("SV: 2.05 , HV: 1.03", Get_Text(Program, "Version_Status_Label"));
                Assert.Equal("The Unit Is Connected", Get_Text(Program, "Status_Label"));
                Assert.True(Is_Enabled(Program, "DisconnectButton") && Is_Enabled(Program, "Do_Reset_Button"));
                // Requiring the two lines back to back shows that the program acknowledged the
                // version reply before the unit logged anything else.
                Program.Wait_Until(() => Get_Unit_Log().Contains("received load version\nreceived ACK".Replace("\n", Environment.NewLine)));
            }
        }

        [Fact]
        public void Connect_To_A_Unit_That_Never_Answers_Gives_Up_And_Disconnects()
        {
            // A bare line: nothing reads the program's request, echoes it or answers it.
            using (new Pty_Line(Port))
            using (Running_Program Program = new Running_Program())
            {
                Connect(Program);

                // Up to 120 seconds are allowed, since the program waits out its own timeout
                // before showing this box.
                Assert.Equal("There is no response from the unit. Try to reconnect.", Program.Answer_Message_Box(120));
                Program.Wait_Until(() => Is_Enabled(Program, "ConnectButton"));
                Assert.Equal("The Unit Is Disconnected", Get_Text(Program, "Status_Label"));
                Assert.False(Is_Enabled(Program, "DisconnectButton") || Is_Enabled(Program, "Do_Reset_Button"));
            }
        }

        [Fact]
        public void Live_Watch_Acknowledges_Each_Sample_And_Shows_It_In_The_Grid_And_The_Chart()
        {
            using (Start_Unit())
            using (Running_Program Program = new Running_Program())
            {
                Connect(Program);
                Program.Answer_Message_Box();

                DataGridView Grid = Program.Find<DataGridView>("Events_Grid");
                // Two rows mean both samples arrived. The time column varies, so only its presence
                // is checked, while columns 1 to 4 are compared with the samples file.
                Program.Wait_Until(() => Grid.RowCount >= 2);
                Assert.Equal(new[] { "15.20", "8.10", "25.50", "27.00" }, Program.Get(() => Enumerable.Range(1, 4).Select(Column => (string)Grid.Rows[0].Cells[Column].Value).ToArray()));
                Assert.Equal(new[] { "16.40", "8.95", "-2.50", "27.10" }, Program.Get(() => Enumerable.Range(1, 4).Select(Column => (string)Grid.Rows[1].Cells[Column].Value).ToArray()));
                Assert.NotEmpty(Program.Get(() => (string)Grid.Rows[0].Cells[0].Value));
                // The unit sends each sample only after the previous reply was acknowledged.
                // Waiting for at least three ACKs therefore shows that the program keeps
                // acknowledging, rather than stopping after the first sample.
                Program.Wait_Until(() => Get_Unit_Log().Split('\n').Count(Line => Line.Trim() == "received ACK") >= 3);
                Assert.Contains(System.Drawing.Color.Red.ToArgb(), Program.Get_Chart_Colours());
                Assert.Contains(System.Drawing.Color.Black.ToArgb(), Program.Get_Chart_Colours());
            }
        }

        [Fact]
        public void Reset_To_Unit_Sends_The_Reset_Command()
        {
            using (Start_Unit())
            using (Running_Program Program = new Running_Program())
            {
                Connect(Program);
                Program.Answer_Message_Box();

                Program.Click("Do_Reset_Button");

                // The expected text is the program's message, spelling included.
                Assert.Equal("Succsessfully Finished To Preform Reset To Device.", Program.Answer_Message_Box());
                // The unit logs a reset when a frame's second field is 2, and it then restarts its
                // samples from the first line.
                Program.Wait_Until(() => Get_Unit_Log().Contains("received reset"));
            }
        }

        [Fact]
        public void Disconnect_Closes_The_Port_And_Returns_To_The_Disconnected_State()
        {
            using (Start_Unit())
            using (Running_Program Program = new Running_Program())
            {
                Connect(Program);
                Program.Answer_Message_Box();

                Program.Click("DisconnectButton");

                Program.Wait_Until(() => Is_Enabled(Program, "ConnectButton"));
                Assert.Equal("The Unit Is Disconnected", Get_Text(Program, "Status_Label"));
                Assert.Equal("", Get_Text(Program, "Version_Status_Label"));
                // The open state is read from the form's private SerialPort field by reflection,
                // through Get so that it is read on the UI thread.
                SerialPort Port_Connection = (SerialPort)typeof(Form1).GetField("PortConection", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Program.Form);
                Assert.False(Program.Get(() => Port_Connection.IsOpen));
            }
        }

        [Fact]
        public void Development_Tools_Show_The_StarLink_Type_And_Zaltazo_Framing_Connects()
        {
            using (Start_Unit())
            using (Running_Program Program = new Running_Program())
            {
                // Found while the tools are hidden; Visible turns true once the development tools
                // are shown.
                ComboBox Star_Link_Type = Program.Find<ComboBox>("Star_Link_Type_Combo");
                Program.Click("Show_Development_Tools_Button");
                Program.Wait_Until(() => Star_Link_Type.Visible);
                // With this option the program frames its request with the bytes 0x2C 242. The
                // unit detects them, logs them, and puts an extra "<id>," field in front of its
                // reply text.
                Program.Get(() => Star_Link_Type.SelectedItem = "ZALTAZO");

                Connect(Program);

                Assert.Equal("The Device Is Connected", Program.Answer_Message_Box());
                Assert.Equal("SV: 2.05 , HV: 1.03", Get_Text(Program, "Version_Status_Label"));
                // Checked without waiting, since the unit logs this line before sending the
                // version reply that the connected box depended on.
                Assert.Contains("received load version (ZALTAZO framing)", Get_Unit_Log());
                // A sample row shows that the second framing also works for the debug frames.
                Program.Wait_Until(() => Program.Find<DataGridView>("Events_Grid").RowCount >= 1);

                // Pressing the button again hides the tools.
                Program.Click("Show_Development_Tools_Button");
                Program.Wait_Until(() => !Star_Link_Type.Visible);
            }
        }

        // The test plays the unit: it echoes the request, then sends a version reply with a wrong checksum,
        // then one whose text holds the bytes that framing stuffs ('<', '>', 0x10)
        [Fact]
        public void A_Frame_With_A_Wrong_Checksum_Is_Dropped_And_Stuffed_Bytes_Come_Back_As_Sent()
        {
            using (Pty_Line Line = new Pty_Line(Port))
            using (Running_Program Program = new Running_Program())
            {
                Connect(Program);

                // Reads until the request's closing '>' has arrived, since the request may come in
                // several pieces and Read returns nothing after a second without data.
                byte[] Request = new byte[0];
                while (!Request.Contains((byte)'>'))
                {
                    Request = Request.Concat(Line.Read(1000)).ToArray();
                }
                // Everything goes out in one write: the echo first, then a version reply whose
                // checksum is one too high, which the program must drop, then a correct reply.
                Line.Write(Request.Concat(Get_Frame("1,9,9,9,9", 1)).Concat(Get_Frame("1,<,>,\x10,3", 0)).ToArray());

                Assert.Equal("The Device Is Connected", Program.Answer_Message_Box());
                // The accepted reply's fields after "1" are "<", ">", 0x10 and "3", so the program
                // must show "<.>" and "\x10.3". This shows that unstuffing restored each byte, and
                // that the dropped reply's nines never reached the label.
                Assert.Equal("SV: <.> , HV: \x10.3", Get_Text(Program, "Version_Status_Label"));
            }
        }

        /// <summary>
        /// Builds a reply the way Pressure_Unit does: the header 0, 48, 3, device id 0 and status
        /// 0, then the text. Checksum_Error is added to the byte sum, and the byte cast keeps the
        /// sum modulo 256, as the unit's Get_Sum does.
        /// </summary>
        private static byte[] Get_Frame(string Text, byte Checksum_Error)
        {
            byte[] Payload = new byte[] { 0, 48, 3, 0, 0 }.Concat(Encoding.ASCII.GetBytes(Text)).ToArray();
            byte Checksum = (byte)(Payload.Sum(Data => Data) + Checksum_Error);
            // Each payload or checksum byte that is '<', '>' or 0x10 goes out as 0x10 followed by
            // 1, 2 or 0x10.
            return new byte[] { (byte)'<' }
                .Concat(Payload.Concat(new[] { Checksum }).SelectMany(Data => Data == '<' ? new byte[] { 0x10, 1 } : Data == '>' ? new byte[] { 0x10, 2 } : Data == 0x10 ? new byte[] { 0x10, 0x10 } : new[] { Data }))
                .Concat(new[] { (byte)'>' }).ToArray();
        }
    }
}
