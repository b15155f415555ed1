using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SPACommon.Objects;

namespace Renderers
{
    /// <summary>
    /// Scrolls one project's score strips, stacked top to bottom in the order of the report items.
    /// </summary>
    public class ScorecardPanel : Panel
    {
        public List<ScoreStrip> ScoreStrips { get; } = new List<ScoreStrip>();

        public EventHandler<RendererEventArgs> FilterLinkClicked;

        public ScorecardPanel()
        {
            AutoScroll = true;
        }

        /// <summary>
        /// Adds a strip for each output item whose project key is key.
        /// </summary>
        public void RenderScorecard(ReportOutput reportOutput, string key)
        {
            int top = 0;
            foreach (ReportOutputItem item in reportOutput.OutputItems)
            {
                if (item.ProjectKey != key)
                    continue;

                ScoreStrip scoreStrip = new ScoreStrip(item.Criteria, item.Score, true);
                // Each strip sits below the last one and keeps the panel's width.
                scoreStrip.Location = new Point(0, top);
                scoreStrip.Width = ClientSize.Width;
                scoreStrip.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                top = scoreStrip.Bottom;
                scoreStrip.FilterLinkClicked += FilterClicked;
                ScoreStrips.Add(scoreStrip);
                Controls.Add(scoreStrip);
            }
        }

        private void FilterClicked(object sender, RendererEventArgs e)
        {
            if (FilterLinkClicked != null)
                FilterLinkClicked(this, e);
        }
    }
}
