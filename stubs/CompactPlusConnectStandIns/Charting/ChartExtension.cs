// Stands in for the chart extension methods of the third-party "MSChartExtension" library (not
// served by any package registry; its WindowMessagesNativeMethods.cs is in 002, under
// src/System/Windows/Forms/DataVisualization/Charting/): zoom by selecting a range with the mouse,
// pan with the scroll bars.
namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum MSChartExtensionToolState { Select, Pan, Zoom, ZoomX }

    public static class ChartExtension
    {
        public static void EnableZoomAndPanControls(this Chart chart)
        {
            foreach (ChartArea area in chart.ChartAreas)
            {
                area.AxisX.ScrollBar.Enabled = true;
                area.AxisY.ScrollBar.Enabled = true;
            }
        }

        public static void SetChartToolState(this Chart chart, MSChartExtensionToolState state)
        {
            bool zoom = state == MSChartExtensionToolState.Zoom || state == MSChartExtensionToolState.ZoomX;
            foreach (ChartArea area in chart.ChartAreas)
            {
                area.CursorX.IsUserSelectionEnabled = zoom;
                area.CursorY.IsUserSelectionEnabled = state == MSChartExtensionToolState.Zoom;
                area.AxisX.ScaleView.Zoomable = zoom;
                area.AxisY.ScaleView.Zoomable = state == MSChartExtensionToolState.Zoom;
            }
        }
    }
}
