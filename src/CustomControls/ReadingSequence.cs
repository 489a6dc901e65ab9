/*
 * Shows a sequence of colorimeter readings as a data grid and, unless turned off, as a graph
 * painted on the lower panel of a split container. The Sequence in results is the grid's data
 * source, while the Graph keeps its own list of points. Methods that add, clear or replace
 * readings therefore change both, then invalidate the panel so its Paint handler redraws. Load
 * names and binds the grid columns, and the two combo boxes choose the plotted value and the line
 * style.
 */
using Jalnerel.Colorimeter.Components;
using Jalnerel.Colorimeter.Components.ColorimeterSupport;
using Jalnerel.Colorimeter.Components.Graph;
using Jalnerel.Colorimeter.Components.Localization;
using Jalnerel.Colorimeter.Components.Project;
using System.Windows.Forms;
using ReadingType = Jalnerel.Colorimeter.Components.Project.ReadingType;

namespace Jalnerel.Colorimeter.CustomControls
{
    public partial class ReadingSequence : UserControl
    {
        /// <summary>
        /// SetSequence replaces this object, so the grid always shows the Sequence that was
        /// assigned last.
        /// </summary>
        private Sequence results;
        private readonly Graph resultsGraph;
        /// <summary>
        /// DisableGraph and EnableGraph check this flag, so each call removes or adds the graph tab
        /// at most once.
        /// </summary>
        private bool enableGraph = true;

        public ReadingSequence()
        {
            this.InitializeComponent();
            this.results = new Sequence();
            this.resultsGraph = new Graph();
        }

        public void DisableGraph()
        {
            if (this.enableGraph)
            {
                this.enableGraph = false;
                this.tabControlMain.TabPages.Remove(this.tabGraph);
            }
        }

        /// <summary>
        /// The tab is added back at the end of the tab list, and points added while the graph was
        /// off are not restored here.
        /// </summary>
        public void EnableGraph()
        {
            if (!this.enableGraph)
            {
                this.enableGraph = true;
                this.tabControlMain.TabPages.Add(this.tabGraph);
            }
        }

        // Called when this control is loaded
        private void ReadingSequence_Load(object sender, System.EventArgs e)
        {
            this.tabGraph.Text = Localization.GetString("GraphView");
            this.tabGrid.Text = Localization.GetString("GridView");
            this.cmdBestFit.Text = Localization.GetString("DrawBestFitLine");

            ddReadingType.Items.Add(Localization.GetString("Transmittance") ?? "Transmittance");
            ddReadingType.Items.Add(Localization.GetString("Absorbance") ?? "Absorbance");

            ddLineType.Items.Add(Localization.GetString("DontJoinPoints") ?? "Dont Join Points");
            ddLineType.Items.Add(Localization.GetString("JoinWithCurve") ?? "Join With Curve");
            ddLineType.Items.Add(Localization.GetString("JoinWithStraightLines") ?? "Join With Straight Lines");

            // Setting the index raises SelectedIndexChanged, which puts the graph into
            // transmittance and no-line mode.
            ddReadingType.SelectedIndex = 0;
            ddLineType.SelectedIndex = 0;

            // AutoGenerateColumns is turned off before binding, so the grid shows only these five
            // columns.
            this.SetUpDataGrid();
            this.dgResults.DataSource = this.results.Readings;
        }

        private void SetUpDataGrid()
        {
            this.dgResults.AutoGenerateColumns = false;
            this.dgResults.AllowUserToAddRows = false;
            this.dgResults.ColumnCount = 5;
            this.dgResults.ColumnHeadersVisible = true;

            System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            this.dgResults.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            // Interval sequences label the first column as seconds; others get a generic heading
            // until SetUpDataGridXValue sets the axis name.
            if (this.results.XAxisType == ReadingType.INTERVAL)
                this.dgResults.Columns[0].Name = Localization.GetString("Seconds");
            else
                this.dgResults.Columns[0].Name = Localization.GetString("Xvalue");
            this.dgResults.Columns[1].Name = Localization.GetString("Transmittance");
            this.dgResults.Columns[2].Name = Localization.GetString("Absorbance");
            this.dgResults.Columns[3].Name = Localization.GetString("Label");
            this.dgResults.Columns[4].Name = Localization.GetString("Colour");
            this.dgResults.Columns[0].DataPropertyName = "X";
            this.dgResults.Columns[1].DataPropertyName = "Transmittance";
            this.dgResults.Columns[2].DataPropertyName = "Absorbance";
            this.dgResults.Columns[3].DataPropertyName = "Label";
            this.dgResults.Columns[4].DataPropertyName = "ColorString";
            this.dgResults.Columns[0].ReadOnly = true;
            this.dgResults.Columns[1].ReadOnly = true;
            this.dgResults.Columns[2].ReadOnly = true;
            // Only the label column accepts edits, which the binding writes to the Reading.
            this.dgResults.Columns[3].ReadOnly = false;
            this.dgResults.Columns[4].ReadOnly = true;
        }

        public void SetUpDataGridXValue()
        {
            // Interval sequences keep the seconds heading and return before the graph's axis label
            // is touched.
            if (results.XAxisType == ReadingType.INTERVAL)
            {
                this.dgResults.Columns[0].Name = Localization.GetString("Seconds");
                return;
            }

            this.dgResults.Columns[0].Name = results.XAxisName;

            // The graph falls back to "X-Axis" when no name is set, while the column heading takes
            // the name as it is.
            if (enableGraph)
                this.resultsGraph.XAxisLabel = results.XAxisName ?? "X-Axis";
        }

        private void UpdateGraph()
        {
            if (this.enableGraph)
                this.scGraph.Panel2.Invalidate();
        }

        // Set the type of reading we are getting - either intervals or x values
        public void SetReadingType(ReadingType rt)
        {
            // Each Reading is built with the XAxisType that is current at the time, so changing
            // the type discards the existing readings and graph points.
            results.Readings.Clear();
            resultsGraph.ClearPoints();
            results.XAxisType = rt;
        }

        public void SetXAxisName(string name)
        {
            results.XAxisName = name;
        }

        public void AddReading(string x, float transmission, string label, ColorimeterColor color)
        {
            Reading reading = new Reading(x, transmission, label, results.XAxisType, color);
            results.Readings.Add(reading);
            // The list is sorted again after each add, so the grid follows Reading's own ordering
            // rather than the order readings arrive in.
            results.Readings.Sort();

            if (enableGraph)
                resultsGraph.AddPoint(reading);

            UpdateGraph();
        }

        public Sequence GetResults()
        {
            return results;
        }

        public void ClearReadings()
        {
            results.Readings.Clear();
            resultsGraph.ClearPoints();
            UpdateGraph();
        }

        public int NumReadings()
        {
            return results.Readings.Count;
        }

        public void SetSequence(Sequence s)
        {
            this.results = s;
            this.dgResults.DataSource = s.Readings;
            // The graph is rebuilt from the new sequence's readings, but only while the graph is
            // enabled.
            resultsGraph.ClearPoints();

            if (this.enableGraph)
                foreach (Reading r in s.Readings)
                    resultsGraph.AddPoint(r);

            this.SetUpDataGridXValue();
        }

        private void scGraph_Panel2_MouseClick(object sender, MouseEventArgs e)
        {
            resultsGraph.SelectPoint(e.X, e.Y);
            UpdateGraph();
        }

        private void scGraph_Panel2_Paint(object sender, PaintEventArgs e)
        {
            // Any exception from DrawGraph is dropped, so a failed draw does not escape the Paint
            // handler.
            try
            {
                resultsGraph.DrawGraph(e.Graphics);
            }
            catch { }
        }

        private void cmdBestFit_Click(object sender, System.EventArgs e)
        {
            resultsGraph.DrawBestFitLine();
            UpdateGraph();
        }

        private void ddReadingType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The indexes follow the order of the items added in Load: 0 is transmittance and 1 is
            // absorbance. Any other index leaves the graph unchanged but still repaints it.
            switch (ddReadingType.SelectedIndex)
            {
                case 0:
                    resultsGraph.ChangeReadingType(ColorimeterReadingType.TRANSMITTANCE);
                    break;
                case 1:
                    resultsGraph.ChangeReadingType(ColorimeterReadingType.ABSORBANCE);
                    break;
            }

            UpdateGraph();
        }

        private void ddLineType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Indexes 0, 1 and 2 match the three line-style items in the order Load adds them.
            switch (ddLineType.SelectedIndex)
            {
                case 0:
                    resultsGraph.ChangeDrawMode(Graph.DrawMode.NO_LINE);
                    break;
                case 1:
                    resultsGraph.ChangeDrawMode(Graph.DrawMode.CURVED_LINE);
                    break;
                case 2:
                    resultsGraph.ChangeDrawMode(Graph.DrawMode.STRAIGHT_LINE);
                    break;
            }

            UpdateGraph();
        }
    }
}
