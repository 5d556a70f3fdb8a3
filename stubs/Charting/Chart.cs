// Stand-in for Microsoft's chart control (System.Windows.Forms.DataVisualization.Charting): Mono ships that assembly
// with every member throwing NotImplementedException, and no package serves it for net48. Only what PCComm calls:
// a Chart with chart areas and series, whose points it draws as columns (the chart type PCComm leaves as default).
// Compiled into PCComm, so these types take the place of the referenced ones (warning CS0436).
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Draws the points of every series, in insertion order, as one row of equal-width columns on a
    /// shared scale from the lowest to the highest first Y value, with zero always inside it. It
    /// ignores XValue, the series' ChartArea and the chart type, whereas Microsoft's control places
    /// each series' points by X value within the series' chart area.
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        public Collection<ChartArea> ChartAreas { get; } = new Collection<ChartArea>();
        public SeriesCollection Series { get; }

        public Chart()
        {
            Series = new SeriesCollection(this);
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public void BeginInit() { }

        public void EndInit() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var punkty = Series.SelectMany(s => s.Points).ToList();
            if (punkty.Count == 0) return;
            double max = Math.Max(0, punkty.Max(p => p.YValues[0]));
            double min = Math.Min(0, punkty.Min(p => p.YValues[0]));
            double zakres = max - min == 0 ? 1 : max - min;
            float szerokosc = (float)(Width - 2) / punkty.Count;
            float zero = (float)((Height - 2) * max / zakres) + 1;
            for (int n = 0; n < punkty.Count; n++)
            {
                float wysokosc = (float)((Height - 2) * punkty[n].YValues[0] / zakres);
                e.Graphics.FillRectangle(Brushes.SteelBlue, 1 + n * szerokosc, Math.Min(zero, zero - wysokosc), Math.Max(1, szerokosc - 1), Math.Abs(wysokosc));
            }
            e.Graphics.DrawLine(Pens.Black, 0, zero, Width, zero);
        }
    }

    public class ChartArea
    {
        public string Name { get; set; }
    }

    public class Series
    {
        internal Chart chart;
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public DataPointCollection Points { get; }

        public Series() { Points = new DataPointCollection(this); }
    }

    public class SeriesCollection : Collection<Series>
    {
        private readonly Chart chart;
        internal SeriesCollection(Chart chart) { this.chart = chart; }

        protected override void InsertItem(int index, Series item)
        {
            item.chart = chart;
            base.InsertItem(index, item);
        }
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;
        internal DataPointCollection(Series series) { this.series = series; }

        public int AddXY(object xValue, params object[] yValue)
        {
            Add(new DataPoint { XValue = Convert.ToDouble(xValue), YValues = yValue.Select(y => Convert.ToDouble(y)).ToArray() });
            series.chart?.Invalidate();
            return Count - 1;
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            series.chart?.Invalidate();
        }
    }
}
