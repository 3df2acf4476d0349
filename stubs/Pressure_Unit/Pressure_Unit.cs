// Stand-in for the pressure sensor unit on its serial line (the unit is a device these machines lack).
// It opens its line (Pty_Line: a pseudo-terminal linked under /dev, default /dev/ttyUSB0) and plays the unit there:
// - the line echoes: every byte that comes in goes back at once;
// - a frame is '<', the payload with '<' '>' 0x10 sent as 0x10 0x01 / 0x10 0x02 / 0x10 0x10, the byte sum of
//   the payload (stuffed the same way), '>'; a request's payload is 0, two framing bytes (48 3, or 0x2C 242 in
//   ZALTAZO framing), the device id, then "<id>,<command>,";
// - a reply's payload starts with five header bytes that the program skips: 0, the two framing bytes of the
//   request, the device id and a status byte 0; in ZALTAZO framing its text has one more leading field, "<id>,";
// - "<id>,1," (load version) is answered "1,<sv major>,<sv minor>,<hv major>,<hv minor>"; from then on every
//   second brings a debug frame "3,<fuel pressure>,<air pressure>,<fuel temp>,<air temp>", each value x100,
//   taken in turn from the samples file (one sample a line, four numbers); the next one waits for the ACK <FF FF FF>;
// - "<id>,2," (reset) starts the samples again from the first line;
// - what it receives and does is written to its log (the console).
// Usage: mono Pressure_Unit.exe SAMPLES_FILE SV HV [PORT]    e.g. stubs/samples.txt 2.05 1.03 /dev/ttyUSB0
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace Pressure_Unit
{
    public class Pressure_Unit : IDisposable
    {
        private readonly Pty_Line Line;
        private readonly List<float[]> Samples = new List<float[]>();
        private readonly string Software_Version;
        private readonly string Hardware_Version;
        private readonly TextWriter Log;
        private readonly object Write_Lock = new object();
        private List<byte> Frame;
        private bool Escaped;
        private byte[] Reply_Header;
        private int Next_Sample;
        private volatile bool Closed;
        private volatile bool Waiting_For_Ack;

        public Pressure_Unit(string Port_Path, string Samples_File, string Software_Version, string Hardware_Version, TextWriter Log)
        {
            foreach (string Text in File.ReadAllLines(Samples_File).Where(Text => Text.Trim() != ""))
            {
                Samples.Add(Text.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).Select(Value => float.Parse(Value, CultureInfo.InvariantCulture)).ToArray());
            }
            this.Software_Version = Software_Version;
            this.Hardware_Version = Hardware_Version;
            this.Log = Log;
            Line = new Pty_Line(Port_Path);
            Say("Pressure unit stand-in on " + Port_Path);
        }

        public void Start()
        {
            new Thread(Read_Line) { IsBackground = true }.Start();
            new Thread(Send_Samples) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            Closed = true;
            Line.Dispose();
        }

        private void Say(string Text)
        {
            lock (Log)
            {
                Log.WriteLine(Text);
            }
        }

        private void Read_Line()
        {
            while (!Closed)
            {
                byte[] Data = Line.Read(100);
                lock (Write_Lock)
                {
                    Line.Write(Data); // the line's echo
                }

                foreach (byte Received in Data)
                {
                    Process_Byte(Received);
                }
            }
        }

        private void Process_Byte(byte Received)
        {
            if (Received == '<')
            {
                Frame = new List<byte>();
                Escaped = false;
            }
            else if (Frame == null)
            {
            }
            else if (Received == '>')
            {
                Process_Frame(Frame);
                Frame = null;
            }
            else if (Escaped)
            {
                Frame.Add(Received == 1 ? (byte)'<' : Received == 2 ? (byte)'>' : Received);
                Escaped = false;
            }
            else if (Received == 0x10)
            {
                Escaped = true;
            }
            else
            {
                Frame.Add(Received);
            }
        }

        private void Process_Frame(List<byte> Payload)
        {
            if (Payload.Count == 3 && Payload.All(Received => Received == 255))
            {
                Say("received ACK");
                Waiting_For_Ack = false;
                return;
            }
            if (Payload.Count < 5 || Get_Sum(Payload.Take(Payload.Count - 1)) != Payload[Payload.Count - 1])
            {
                Say("dropped a frame with a wrong checksum");
                return;
            }

            string[] Fields = Encoding.ASCII.GetString(Payload.ToArray(), 4, Payload.Count - 5).Split(',');
            byte[] Header = new byte[] { 0, Payload[1], Payload[2], Payload[3], 0 };

            if (Fields.Length > 1 && Fields[1] == "1")
            {
                Say("received load version" + (Payload[1] == 0x2C && Payload[2] == 242 ? " (ZALTAZO framing)" : ""));
                Reply_Header = Header;
                Waiting_For_Ack = false;
                Send_Reply("1," + Software_Version.Replace('.', ',') + "," + Hardware_Version.Replace('.', ','));
            }
            else if (Fields.Length > 1 && Fields[1] == "2")
            {
                Say("received reset: the unit was reset");
                Next_Sample = 0;
            }
            else
            {
                Say("received an unknown request: " + string.Join(",", Fields));
            }
        }

        private void Send_Samples()
        {
            while (!Closed)
            {
                Thread.Sleep(1000);
                if (Reply_Header != null && Samples.Count > 0 && !Waiting_For_Ack)
                {
                    Waiting_For_Ack = true;
                    float[] Sample = Samples[Next_Sample];
                    Next_Sample = (Next_Sample + 1) % Samples.Count;
                    Send_Reply("3," + string.Join(",", Sample.Select(Value => ((int)Math.Round(Value * 100)).ToString())));
                }
            }
        }

        private void Send_Reply(string Text)
        {
            List<byte> Payload = new List<byte>(Reply_Header);
            if (Reply_Header[1] == 0x2C && Reply_Header[2] == 242)
            {
                Text = Reply_Header[3] + "," + Text;
            }
            Payload.AddRange(Encoding.ASCII.GetBytes(Text));
            Payload.Add(Get_Sum(Payload));

            List<byte> Message = new List<byte> { (byte)'<' };
            foreach (byte Data in Payload)
            {
                switch (Data)
                {
                    case (byte)'<': Message.Add(0x10); Message.Add(1); break;
                    case (byte)'>': Message.Add(0x10); Message.Add(2); break;
                    case 0x10: Message.Add(0x10); Message.Add(0x10); break;
                    default: Message.Add(Data); break;
                }
            }
            Message.Add((byte)'>');

            lock (Write_Lock)
            {
                Line.Write(Message.ToArray());
            }
        }

        private static byte Get_Sum(IEnumerable<byte> Data)
        {
            byte Sum = 0;
            foreach (byte Value in Data)
            {
                Sum = (byte)(Sum + Value);
            }
            return Sum;
        }

        public static void Main(string[] Args)
        {
            if (Args.Length < 3)
            {
                Console.WriteLine("usage: mono Pressure_Unit.exe SAMPLES_FILE SV HV [PORT]   e.g. stubs/samples.txt 2.05 1.03 /dev/ttyUSB0");
                return;
            }
            new Pressure_Unit(Args.Length > 3 ? Args[3] : "/dev/ttyUSB0", Args[0], Args[1], Args[2], Console.Out).Start();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
