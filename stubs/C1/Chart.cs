// Stand-in for the ComponentOne chart control (C1.Win.C1Chart), written from MainForm's calls:
// ChartGroups.ChartGroupsCollection[0].ChartData.SeriesList[0] is a series whose X and Y take
// their points with CopyDataIn. The control paints it as bars, the X labels under them, and
// repaints when the data changes. The report engine draws its chart fields with Draw too.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1Chart
{

    public class C1Chart : Control
    {
        // Starts with one chart group holding one empty series, ready for CopyDataIn.
        public C1Chart()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.White;
            ChartGroups = new ChartGroups(Invalidate);
        }

        public ChartGroups ChartGroups { get; private set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (ChartDataSeries series in ChartGroups.ChartGroupsCollection.SelectMany(g => g.ChartData.SeriesList))
                Draw(e.Graphics, ClientRectangle, series.X.Values, series.Y.Values, Font);
        }

        // Draws the points (labels x, values y) into r: a value axis with its lowest, zero and
        // highest values, and a bar per value with its label under it.
        public static void Draw(Graphics g, RectangleF r, object[] x, object[] y, Font font)
        {
            double[] v = y.Select(o => o == null || o is DBNull ? 0 : Convert.ToDouble(o)).ToArray();
            if (v.Length == 0)
                return;
            double max = Math.Max(0, v.Max()), min = Math.Min(0, v.Min());
            if (max == min)
                max = min + 1;
            float lh = font.GetHeight(g);
            float lw = new[] { max, min }.Max(d => g.MeasureString(d.ToString("N0"), font).Width) + 4;
            RectangleF p = new RectangleF(r.X + lw, r.Y + lh / 2, r.Width - lw - lh / 2, r.Height - lh * 2);
            Func<double, float> Y = d => p.Bottom - (float)((d - min) / (max - min)) * p.Height;
            StringFormat right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
            StringFormat center = new StringFormat { Alignment = StringAlignment.Center };
            foreach (double d in new[] { min, 0, max }.Distinct())
            {
                g.DrawString(d.ToString("N0"), font, Brushes.Black, new RectangleF(r.X, Y(d) - lh, lw - 2, lh * 2), right);
                g.DrawLine(Pens.Gray, p.Left, Y(d), p.Right, Y(d));
            }
            g.DrawLine(Pens.Black, p.Left, p.Top, p.Left, p.Bottom);
            float w = p.Width / v.Length;
            for (int i = 0; i < v.Length; i++)
            {
                g.FillRectangle(Brushes.SteelBlue, p.Left + w * (i + 0.2f), Math.Min(Y(v[i]), Y(0)), w * 0.6f, Math.Abs(Y(v[i]) - Y(0)));
                g.DrawString(i < x.Length ? Convert.ToString(x[i]) : "", font, Brushes.Black, new RectangleF(p.Left + w * i, p.Bottom + 2, w, lh * 1.5f), center);
            }
        }
    }

    public class ChartGroups
    {
        internal ChartGroups(Action changed)
        {
            ChartGroupsCollection = new List<ChartGroup> { new ChartGroup { ChartData = new ChartData(changed) } };
        }

        public List<ChartGroup> ChartGroupsCollection { get; private set; }
    }

    public class ChartGroup
    {
        public ChartData ChartData { get; internal set; }
    }

    public class ChartData
    {
        internal ChartData(Action changed)
        {
            SeriesList = new List<ChartDataSeries> { new ChartDataSeries { X = new ChartDataArray(changed), Y = new ChartDataArray(changed) } };
        }

        public List<ChartDataSeries> SeriesList { get; private set; }
    }

    public class ChartDataSeries
    {
        public ChartDataArray X { get; internal set; }
        public ChartDataArray Y { get; internal set; }
    }

    public class ChartDataArray
    {
        readonly Action changed;
        internal object[] Values = new object[0];

        internal ChartDataArray(Action changed) => this.changed = changed;

        // Replaces the points with the array's items and repaints the chart.
        public void CopyDataIn(Array data)
        {
            Values = data.Cast<object>().ToArray();
            changed();
        }
    }
}
