// The pressure chart of the Pressure Sensor Monitor.
// ZoomX: pixels along the time axis for one TimeBase (the time grid lines stand ZoomX pixels apart).
// ZoomY: pixels along the pressure axis for one unit of pressure.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Viewer
{
    /// <summary>
    /// Draws two pressure series as joined line segments over a value and time grid, and keeps a
    /// horizontal scroller in step with the sample drawn at the left edge.
    /// </summary>
    public class ViewerControl : UserControl
    {
        private const int Left_Margin = 40;
        private const int Bottom_Margin = 20;
        private const int Border_Margin = 5;

        /// <summary>
        /// Both lists are always added to and cleared together, so index i is the same sample in
        /// each; OnPaint bounds both by Fuel_Values.Count.
        /// </summary>
        private List<float> Fuel_Values = new List<float>();
        private List<float> Air_Values = new List<float>();
        /// <summary>
        /// Index of the sample drawn at Plot.Left, mirrored in Scroller.Value.
        /// </summary>
        private int First_Shown_Sample;
        private bool Scroller_Shown;
        private HScrollBar Scroller = new HScrollBar();

        public Color Fuel_Pressure_Data_Color { get; set; }
        public Color Air_Pressure_Data_Color { get; set; }
        public Color GridColor { get; set; }
        public Color Object_Back_Color { get; set; }
        public float Sample_Time { get; set; }
        public int TimeBase { get; set; }
        public float ZoomX { get; set; }
        public float ZoomY { get; set; }

        public bool Show_Scroller
        {
            get { return Scroller_Shown; }
            // The plot area's bottom depends on Scroller_Shown, so a repaint follows.
            set
            {
                Scroller_Shown = value;
                Scroller.Visible = value;
                Invalidate();
            }
        }

        public ViewerControl()
        {
            Sample_Time = 1000;
            TimeBase = 1000;
            ZoomX = 1;
            ZoomY = 1;
            DoubleBuffered = true;
            ResizeRedraw = true;
            Scroller.Dock = DockStyle.Bottom;
            // Dragging the scroller moves the left-edge sample and repaints.
            Scroller.Scroll += (sender, e) => { First_Shown_Sample = Scroller.Value; Invalidate(); };
            Controls.Add(Scroller);
        }

        public void Add_Live_Value(float Fuel_Pressure, float Air_Pressure)
        {
            Fuel_Values.Add(Fuel_Pressure);
            Air_Values.Add(Air_Pressure);
            // Keeps the newest sample at the right edge: with 300 samples and 101 shown, drawing
            // starts at sample 199.
            First_Shown_Sample = Math.Max(0, Fuel_Values.Count - Get_Samples_Shown());
            Update_View();
        }

        /// <summary>
        /// Values are only stored while loading; the final call with Last_Value true adds nothing
        /// and sets the scroller once, showing the start of the data.
        /// </summary>
        public void Add_Value_From_File_Open(float Fuel_Pressure, float Air_Pressure, bool Last_Value)
        {
            if (Last_Value)
            {
                First_Shown_Sample = 0;
                Update_View();
            }
            else
            {
                Fuel_Values.Add(Fuel_Pressure);
                Air_Values.Add(Air_Pressure);
            }
        }

        public void Clear()
        {
            Fuel_Values.Clear();
            Air_Values.Clear();
            First_Shown_Sample = 0;
            Update_View();
        }

        private Rectangle Get_Plot_Area()
        {
            // The bottom margin sits above the scroller when it is visible.
            int Bottom = (Scroller_Shown ? Scroller.Top : ClientSize.Height) - Bottom_Margin;

            // Math.Max keeps the plot at least one pixel wide and high on a tiny control.
            return Rectangle.FromLTRB(Left_Margin, Border_Margin, Math.Max(Left_Margin + 1, ClientSize.Width - Border_Margin), Math.Max(Border_Margin + 1, Bottom));
        }

        private float Get_Sample_Width()
        {
            // Pixels per sample: ZoomX 50, Sample_Time 100 and TimeBase 1000 give 5 pixels.
            return ZoomX * Sample_Time / TimeBase;
        }

        private int Get_Samples_Shown()
        {
            // The +1 counts the sample on the right edge: a 500-pixel plot at 5 pixels per sample
            // shows 101 samples.
            return (int)(Get_Plot_Area().Width / Get_Sample_Width()) + 1;
        }

        private void Update_View()
        {
            int Samples_Shown = Get_Samples_Shown();

            // With fewer samples than fit, the range still spans one full page so LargeChange fits
            // inside it.
            Scroller.Maximum = Math.Max(Fuel_Values.Count, Samples_Shown) - 1;
            // One page of samples; the scroller then reaches at most Count minus Samples_Shown,
            // the same start Add_Live_Value uses.
            Scroller.LargeChange = Samples_Shown;
            Scroller.Value = First_Shown_Sample;

            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Update_View();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics G = e.Graphics;
            Rectangle Plot = Get_Plot_Area();
            float Sample_Width = Get_Sample_Width();

            using (SolidBrush Back_Brush = new SolidBrush(Object_Back_Color))
            using (SolidBrush Text_Brush = new SolidBrush(ForeColor))
            using (Pen Grid_Pen = new Pen(GridColor))
            using (Pen Fuel_Pen = new Pen(Fuel_Pressure_Data_Color, 2))
            using (Pen Air_Pen = new Pen(Air_Pressure_Data_Color, 2))
            {
                G.FillRectangle(Back_Brush, Plot);

                // Pressure grid: even steps, at least 15 pixels apart
                float Step = 1;
                // Doubling finds the step: ZoomY 4 tries 1 and 2, then stops at 4 because 4 × 4 =
                // 16.
                while (Step * ZoomY < 15)
                {
                    Step = Step * 2;
                }

                for (float Value = 0; Plot.Bottom - Value * ZoomY >= Plot.Top; Value += Step)
                {
                    float Y = Plot.Bottom - Value * ZoomY;
                    G.DrawLine(Grid_Pen, Plot.Left, Y, Plot.Right, Y);
                    G.DrawString(Value.ToString(), Font, Text_Brush, 2, Y - Font.Height / 2);
                }

                // Time grid: a line every TimeBase ms, a label (seconds) every fifth line
                float First_Time = First_Shown_Sample * Sample_Time;
                for (long Line = (long)Math.Ceiling(First_Time / TimeBase); ; Line++)
                {
                    float X = Plot.Left + (Line * TimeBase - First_Time) / TimeBase * ZoomX;
                    if (X > Plot.Right)
                    {
                        break;
                    }

                    G.DrawLine(Grid_Pen, X, Plot.Top, X, Plot.Bottom);
                    if (Line % 5 == 0)
                    {
                        G.DrawString((Line * TimeBase / 1000.0).ToString() + "s", Font, Text_Brush, X - 8, Plot.Bottom + 3);
                    }
                }

                // Clipping cuts off segments whose values rise above the plot's top.
                G.SetClip(Plot);
                for (int i = First_Shown_Sample + 1; i < Fuel_Values.Count; i++)
                {
                    // Each segment joins sample i−1 to sample i, with sample First_Shown_Sample at
                    // Plot.Left.
                    float X1 = Plot.Left + (i - 1 - First_Shown_Sample) * Sample_Width;
                    if (X1 > Plot.Right)
                    {
                        break;
                    }

                    G.DrawLine(Fuel_Pen, X1, Plot.Bottom - Fuel_Values[i - 1] * ZoomY, X1 + Sample_Width, Plot.Bottom - Fuel_Values[i] * ZoomY);
                    G.DrawLine(Air_Pen, X1, Plot.Bottom - Air_Values[i - 1] * ZoomY, X1 + Sample_Width, Plot.Bottom - Air_Values[i] * ZoomY);
                }
                G.ResetClip();
            }
        }
    }
}
