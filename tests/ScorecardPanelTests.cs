/*
 * Checks that ScorecardPanel.RenderScorecard builds strips only for the output items with the
 * given ProjectKey, stacks them in order at the client width, and raises FilterLinkClicked with
 * each strip's criteria and score.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SPACommon.Objects;
using Xunit;

namespace Renderers.Tests
{
    public class ScorecardPanelTests
    {
        /// <summary>
        /// Two of four matched keeps the count link enabled, so the test can click it.
        /// </summary>
        static ReportOutputItem Item(string key, string name)
        {
            return new ReportOutputItem
            {
                ProjectKey = key,
                Criteria = new Criteria { Name = name, Grading = GradingType.Higher },
                Score = new Score { Matched = 2, Total = 4 }
            };
        }

        [Fact]
        public void StripsOfOneKeyStackInOrderAndTheirLinksReachThePanel()
        {
            ReportOutput output = new ReportOutput();
            output.OutputItems.Add(Item(@"projects\Alpha.xml", "first"));
            output.OutputItems.Add(Item(@"projects\Beta.xml", "other"));
            output.OutputItems.Add(Item(@"projects\Alpha.xml", "second"));
            ScorecardPanel panel = new ScorecardPanel { Size = new System.Drawing.Size(700, 300) };
            List<RendererEventArgs> clicks = new List<RendererEventArgs>();

            panel.RenderScorecard(output, @"projects\Alpha.xml");
            // The handler is attached after rendering, so clicks on strips that already exist must
            // still reach it.
            panel.FilterLinkClicked += (sender, e) => clicks.Add(e);
            using (Form form = new Form())
            {
                form.Controls.Add(panel);
                form.Show();
                foreach (ScoreStrip strip in panel.ScoreStrips)
                    ScoreStripTests.ClickLink(ScoreStripTests.Find<LinkLabel>(strip));
            }

            // The Beta item is left out, leaving the two Alpha strips.
            Assert.Equal(2, panel.ScoreStrips.Count);
            Assert.True(panel.ScoreStrips[0].Bottom <= panel.ScoreStrips[1].Top);
            Assert.Equal(panel.ClientSize.Width, panel.ScoreStrips[1].Width);
            Assert.Equal(new[] { output.OutputItems[0].Criteria, output.OutputItems[2].Criteria }, clicks.ConvertAll(e => e.Criteria));
            // Assert.Same requires the event to carry the item's own Score object.
            Assert.Same(output.OutputItems[2].Score, clicks[1].Score);
        }
    }
}
