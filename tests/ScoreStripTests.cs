/*
 * Builds ScoreStrip controls from a Criteria and a Score and checks what they show: the LED colour
 * for each grading, the task-count link, the label that replaces the gauge when values are
 * missing, and the bitmap from RenderAsBitmap. The helpers Strip, Find and ClickLink are internal
 * static so the panel tests can reuse them. The assembly attribute makes xUnit run all test
 * collections one after another instead of in parallel.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SPACommon.Objects;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Renderers.Tests
{
    public class ScoreStripTests
    {
        /// <summary>
        /// Every strip in these tests is built with the third constructor argument set to true.
        /// </summary>
        internal static ScoreStrip Strip(Criteria crit, Score score)
        {
            return new ScoreStrip(crit, score, true);
        }

        /// <summary>
        /// Searches only direct children, not nested ones; First throws when no child of that type
        /// exists, so a missing control fails the test.
        /// </summary>
        internal static T Find<T>(Control parent) where T : Control
        {
            return parent.Controls.OfType<T>().First();
        }

        internal static void ClickLink(LinkLabel link)
        {
            // OnLinkClicked is protected, so reflection calls it with the first link to run the
            // LinkClicked handlers without a mouse event; a label with no links would make
            // Links[0] throw.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        [Theory]
        // Range: centre 50, green half-width 10, yellow 5 more on each side.
        [InlineData(GradingType.Range, 3, ScoreType.PercentCompliance, 50, true, "Green")]
        [InlineData(GradingType.Range, 3, ScoreType.PercentCompliance, 63, true, "Yellow")]
        [InlineData(GradingType.Range, 3, ScoreType.PercentCompliance, 36, true, "Yellow")]
        [InlineData(GradingType.Range, 3, ScoreType.PercentCompliance, 70, true, "Red")]
        [InlineData(GradingType.Range, 3, ScoreType.PercentCompliance, 30, true, "Red")]
        // Red: green only at zero; the count is Matched.
        [InlineData(GradingType.Red, 3, ScoreType.SuccessCount, 0, true, "Green")]
        [InlineData(GradingType.Red, 3, ScoreType.SuccessCount, 2, true, "Red")]
        // Lower and Higher with thresholds 10 and 20; the average is Raw.
        [InlineData(GradingType.Lower, 3, ScoreType.Averge, 10, true, "Green")]
        [InlineData(GradingType.Lower, 3, ScoreType.Averge, 15, true, "Yellow")]
        [InlineData(GradingType.Lower, 3, ScoreType.Averge, 20, true, "Red")]
        [InlineData(GradingType.Higher, 3, ScoreType.Averge, 10, true, "Red")]
        [InlineData(GradingType.Higher, 3, ScoreType.Averge, 15, true, "Yellow")]
        [InlineData(GradingType.Higher, 3, ScoreType.Averge, 20, true, "Green")]
        // Two colours fold yellow into green for Lower and into red otherwise.
        [InlineData(GradingType.Lower, 2, ScoreType.Averge, 15, true, "Green")]
        [InlineData(GradingType.Higher, 2, ScoreType.Averge, 15, true, "Red")]
        [InlineData(GradingType.Range, 2, ScoreType.PercentCompliance, 63, true, "Red")]
        // Unmet prerequisites are gray whatever the grade.
        [InlineData(GradingType.Range, 3, ScoreType.PercentCompliance, 50, false, "Gray")]
        public void LedFollowsTheGrading(GradingType grading, int colours, ScoreType scoreType, int value, bool prerequisites, string expected)
        {
            // ScoreColorCount takes the colours value, so the two-colour rows can check how yellow
            // is folded into another colour.
            Criteria crit = new Criteria { Name = "c", Grading = grading, ScoreType = scoreType, ScoreColorCount = colours };
            if (grading == GradingType.Range)
            {
                // With these values, 36 is 14 below the centre and falls in the yellow band, while
                // 30 is 20 below and is red.
                crit.LeftValue = 50; crit.MiddleValue = 10; crit.EndValue = 5;
            }
            else
            {
                // The tested values sit on the thresholds themselves: for Lower, 10 counts as
                // green and 20 as red, and Higher reverses this.
                crit.LeftValue = 10; crit.MiddleValue = 20;
            }
            // The values that the score type does not grade are set far out, where they would
            // give another colour.
            Score score = new Score { Percent = 1000, Matched = 1000, Raw = 1000, Total = 1000, PrerequisitesSatisfied = prerequisites };
            // Only the field that the score type grades receives the tested value, so a wrong
            // field choice shows up as the colour for 1000.
            if (scoreType == ScoreType.PercentCompliance) score.Percent = value;
            if (scoreType == ScoreType.SuccessCount) score.Matched = value;
            if (scoreType == ScoreType.Averge) score.Raw = value;

            Bitmap led = (Bitmap)Strip(crit, score).GetLEDImage();

            // ARGB values are compared because Color equality also compares names, and the pixel
            // colour from GetPixel carries no name while Color.FromName does.
            Assert.Equal(Color.FromName(expected).ToArgb(), led.GetPixel(8, 8).ToArgb());
        }

        [Theory]
        [InlineData(1, "(1 task)", true)]
        [InlineData(3, "(3 tasks)", true)]
        [InlineData(0, "(0 tasks)", false)]
        public void CountLinkNamesTheTasks(int matched, string text, bool enabled)
        {
            Criteria crit = new Criteria { Name = "c", Grading = GradingType.Higher };
            // The link counts Matched with "task" or "tasks" and is disabled when the count is
            // zero.
            LinkLabel link = Find<LinkLabel>(Strip(crit, new Score { Matched = matched, Total = 4 }));

            Assert.Equal(text, link.Text);
            Assert.Equal(enabled, link.Enabled);
        }

        [Theory]
        [InlineData(ScoreType.PercentCompliance, -1, 4, null, "Missing first filter")]
        [InlineData(ScoreType.PercentCompliance, 2, -1, null, "Missing second filter")]
        [InlineData(ScoreType.PercentCompliance, 2, 0, null, "No records match the second filter")]
        [InlineData(ScoreType.PercentCompliance, 2, 0, "Filter failed", "Filter failed")]
        [InlineData(ScoreType.SuccessCount, -1, 4, null, "Missing count filter")]
        public void MissingValuesShowInPlaceOfTheGauge(ScoreType scoreType, int matched, int total, string errorText, string expected)
        {
            // In these rows, -1 in Matched or Total marks a missing filter, and a Total of 0 gives
            // the no-records text unless ErrorText is set, which is shown instead.
            Criteria crit = new Criteria { Name = "c", Grading = GradingType.Higher, ScoreType = scoreType };
            ScoreStrip strip = Strip(crit, new Score { Matched = matched, Total = total, ErrorText = errorText });

            // LinkLabel derives from Label, so it is excluded to look only at plain text labels.
            Assert.Contains(strip.Controls.OfType<Label>(), label => !(label is LinkLabel) && label.Text == expected);
            Assert.False(Find<ColorBarGauge>(strip).Visible);
        }

        [Fact]
        public void RedGradingWithNoMatchesKeepsItsGauge()
        {
            Criteria crit = new Criteria { Name = "c", Grading = GradingType.Red, ScoreType = ScoreType.PercentCompliance };
            ScoreStrip strip = Strip(crit, new Score { Matched = 0, Total = 4 });

            // Exactly one plain label means no message label was added, even though Matched is 0.
            Assert.Single(strip.Controls.OfType<Label>(), label => !(label is LinkLabel));
            Assert.True(Find<ColorBarGauge>(strip).Visible);
        }

        [Fact]
        public void RenderAsBitmapHasTheAskedWidthAndTheLed()
        {
            Criteria crit = new Criteria { Name = "c", Grading = GradingType.Red, ScoreType = ScoreType.SuccessCount };
            ScoreStrip strip = Strip(crit, new Score { Matched = 2, Total = 4 });

            // Pixel (13, 8) lies in the LED area of the rendered strip, which sits at a different
            // offset than in GetLEDImage.
            Bitmap image = strip.RenderAsBitmap(700, 0, 0);

            Assert.Equal(700, image.Width);
            Assert.Equal(Color.Red.ToArgb(), image.GetPixel(13, 8).ToArgb());
        }
    }
}
