/*
 * Runs the program's window through Running_Program and checks the jobs that work without a unit:
 * the start state, opening and saving a log file, Clear Data, About and Exit. Each test gets a
 * fresh folder under the temporary path. The constructor writes a three-row log file there in the
 * program's '#'-separated format, and Dispose deletes the folder with everything in it.
 * Open_Log_File drives the menu, answers the file dialog and then waits until the grid has one row
 * per written row, so later checks see a fully loaded grid.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Pressure_Monitor.Tests
{
    // The jobs that need no unit: start, log files, Clear Data, About and Exit
    public class Program_Tests : IDisposable
    {
        /// <summary>
        /// A new GUID per test class instance keeps each instance's folder apart from the others.
        /// </summary>
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "Pressure_Monitor_Tests_" + Guid.NewGuid().ToString("N"));
        private readonly string[] Rows;
        private readonly string Log_File;

        public Program_Tests()
        {
            Directory.CreateDirectory(Folder);
            // Each row holds the time, fuel pressure, air pressure, fuel temperature and air
            // temperature, each followed by '#'. The time goes through ToLongTimeString, so it
            // takes the current culture's form, and the Open test compares the grid's first cell
            // with Rows[1].Split('#')[0].
            Rows = new string[]
            {
                new DateTime(2026, 1, 1, 10, 0, 1).ToLongTimeString() + "#15.20#8.10#25.50#27.00#",
                new DateTime(2026, 1, 1, 10, 0, 2).ToLongTimeString() + "#16.40#8.95#25.80#27.10#",
                new DateTime(2026, 1, 1, 10, 0, 3).ToLongTimeString() + "#17.10#9.30#26.00#27.30#",
            };
            Log_File = Path.Combine(Folder, "log.CSV");
            // The header is the first line. The Save test expects the saved file to equal this
            // file line for line, so this header has to match the one the program writes, spacing
            // included.
            File.WriteAllLines(Log_File, new string[] { "Time Stamp # Fuel_Pressure # Air Pressure # Fuel Temperature # Air Temperature #" }.Concat(Rows));
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        private void Open_Log_File(Running_Program Program)
        {
            Program.Click("MnuItemOpen");
            Program.Answer_File_Dialog(Log_File);
            Program.Wait_Until(() => Program.Find<DataGridView>("Events_Grid").RowCount == Rows.Length);
        }

        [Fact]
        public void Start_Opens_The_Window_Disconnected_With_The_Ports_Listed()
        {
            using (Running_Program Program = new Running_Program())
            {
                Assert.Equal("Pressure Sensor Monitor Version: 1.00", Program.Get(() => Program.Form.Text));
                Assert.Equal("The Unit Is Disconnected", Program.Get(() => Program.Find<ToolStripItem>("Status_Label").Text));
                // The combo box must hold exactly the ports the system reports when the window
                // opens, in the same order.
                Assert.Equal(SerialPort.GetPortNames(), Program.Get(() => Program.Find<ComboBox>("ComComboBox").Items.Cast<string>().ToArray()));
                Assert.True(Program.Get(() => Program.Find<Button>("ConnectButton").Enabled));
                Assert.False(Program.Get(() => Program.Find<Button>("DisconnectButton").Enabled));
                Assert.False(Program.Get(() => Program.Find<Button>("Do_Reset_Button").Enabled));
            }
        }

        [Fact]
        public void Open_Log_File_Fills_The_Grid_And_Draws_The_Rows_From_Their_Start()
        {
            using (Running_Program Program = new Running_Program())
            {
                Open_Log_File(Program);

                DataGridView Grid = Program.Find<DataGridView>("Events_Grid");
                Assert.Equal(new[] { Rows[1].Split('#')[0], "16.40", "8.95", "25.80", "27.10" }, Program.Get(() => Enumerable.Range(0, 5).Select(Column => (string)Grid.Rows[1].Cells[Column].Value).ToArray()));
                // Loading the file must turn on the fuel viewer's scroller.
                Assert.True(Program.Get(() => Program.Find<Viewer.ViewerControl>("Fuel_Viewer").Show_Scroller));
                // Red and black pixels in the rendered chart show that the loaded values were
                // drawn; the Clear Data test checks that both colours are gone afterwards.
                Assert.Contains(Color.Red.ToArgb(), Program.Get_Chart_Colours());
                Assert.Contains(Color.Black.ToArgb(), Program.Get_Chart_Colours());
            }
        }

        [Fact]
        public void Open_Log_File_That_Is_Locked_Shows_The_Error_And_The_Program_Goes_On()
        {
            using (Running_Program Program = new Running_Program())
            {
                // FileShare.None holds the file locked, so the program's own open fails and it
                // must report an error whose text contains the path. Once the stream closes,
                // Open_Log_File shows that the same window still loads the file.
                using (new FileStream(Log_File, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    Program.Click("MnuItemOpen");
                    Program.Answer_File_Dialog(Log_File);

                    Assert.Contains(Log_File, Program.Answer_Message_Box());
                }

                Open_Log_File(Program);
            }
        }

        [Fact]
        public void Save_Log_File_Writes_The_Header_And_The_Rows()
        {
            string Saved_File = Path.Combine(Folder, "saved.CSV");
            using (Running_Program Program = new Running_Program())
            {
                Open_Log_File(Program);

                Program.Click("mnuItemSave");
                Program.Answer_File_Dialog(Saved_File);

                Assert.Equal("The debug data file was created.", Program.Answer_Message_Box());
                // Comparing with the input file checks the round trip: the header and every row
                // come back unchanged.
                Assert.Equal(File.ReadAllLines(Log_File), File.ReadAllLines(Saved_File));
            }
        }

        [Fact]
        public void Save_Log_File_With_An_Empty_Grid_Says_There_Is_No_Data()
        {
            using (Running_Program Program = new Running_Program())
            {
                // With no rows, the message box comes straight away and no file dialog is
                // answered.
                Program.Click("mnuItemSave");

                Assert.Equal("There is no data to save.", Program.Answer_Message_Box());
            }
        }

        [Fact]
        public void Clear_Data_Empties_The_Grid_And_The_Chart()
        {
            using (Running_Program Program = new Running_Program())
            {
                Open_Log_File(Program);

                Program.Click("Clear_Data_From_GUI_Button");

                Program.Wait_Until(() => Program.Find<DataGridView>("Events_Grid").RowCount == 0);
                Assert.DoesNotContain(Color.Red.ToArgb(), Program.Get_Chart_Colours());
                Assert.DoesNotContain(Color.Black.ToArgb(), Program.Get_Chart_Colours());
            }
        }

        [Fact]
        public void About_Shows_The_Name_And_Version()
        {
            using (Running_Program Program = new Running_Program())
            {
                Program.Click("aboutToolStripMenuItem");

                string Text = Program.Answer_Message_Box();
                Assert.Contains("Pressure Sensor Monitor", Text);
                // There are two spaces after each colon, and the minor number keeps its leading
                // zero, as the box shows them.
                Assert.Contains("Major Version Number :  1", Text);
                Assert.Contains("Minor Version Number :  00", Text);
            }
        }

        [Fact]
        public void Exit_Ends_The_Program()
        {
            using (Running_Program Program = new Running_Program())
            {
                Program.Click("exitToolStripMenuItem");

                // Exit must end Application.Run so that the UI thread finishes; Dispose then finds
                // the thread ended and only joins it.
                Assert.True(Program.Ui_Thread.Join(30000));
            }
        }
    }
}
