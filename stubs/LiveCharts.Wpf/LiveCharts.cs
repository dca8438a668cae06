// Stand-in for LiveCharts.Wpf, a chart renderer that is not served here.
// It holds only what src/ uses; the chart keeps its series and draws nothing.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace LiveCharts
{
    public enum LegendLocation
    {
        Bottom
    }

    public class SeriesCollection : ObservableCollection<Wpf.PieSeries> { }

    public class ChartValues<T> : ObservableCollection<T> { }

    public class ChartPoint
    {
        public double Y { get; set; }
        public double Participation { get; set; }
    }
}

namespace LiveCharts.Defaults
{
    public class ObservableValue
    {
        public ObservableValue(double value)
        {
            Value = value;
        }

        public double Value { get; set; }
    }
}

namespace LiveCharts.Wpf
{
    public class PieSeries
    {
        public string Title { get; set; }
        public IEnumerable Values { get; set; }
        public bool DataLabels { get; set; }
        public Brush Fill { get; set; }
        public Func<ChartPoint, string> LabelPoint { get; set; }
    }

    public class PieChart : Control
    {
        public static readonly DependencyProperty SeriesProperty =
            DependencyProperty.Register(nameof(Series), typeof(SeriesCollection), typeof(PieChart));

        public SeriesCollection Series
        {
            get { return (SeriesCollection)GetValue(SeriesProperty); }
            set { SetValue(SeriesProperty, value); }
        }

        /// <summary>
        /// A plain property in this stub, unlike LiveCharts, where it is a dependency property that
        /// can be bound or styled.
        /// </summary>
        public LegendLocation LegendLocation { get; set; }
    }
}
