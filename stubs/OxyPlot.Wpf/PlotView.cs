// Stand-in for OxyPlot.Wpf.PlotView (the OxyPlot.Wpf package is not served here). It stands in for
// a renderer: it holds the plot model that the filter and compressor windows build, and draws nothing.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://oxyplot.org/wpf", "OxyPlot.Wpf")]

namespace OxyPlot.Wpf
{
    public class PlotView : Control
    {
        public PlotModel Model { get; set; }
    }
}
