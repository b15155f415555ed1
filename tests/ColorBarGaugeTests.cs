/*
 * Draws gauges into a bitmap and checks the colour of single pixel columns. The expected colours
 * follow from the scale mapping in ColorBarGauge.Draw.
 */
using System.Drawing;
using SPACommon.Objects;
using Xunit;

namespace Renderers.Tests
{
    public class ColorBarGaugeTests
    {
        // A 140 px gauge has a 100 px bar: column c stands for top * c / 99.
        static Bitmap Draw(Criteria crit, Score score)
        {
            // Subtracting the 40-pixel text area leaves a bar of exactly 100 columns.
            Bitmap bitmap = new Bitmap(140, 10);
            using (Graphics g = Graphics.FromImage(bitmap))
                ColorBarGauge.Draw(g, 0, 0, 140, 10, crit, score, false);
            return bitmap;
        }

        static void AssertColumn(Bitmap bitmap, int column, Color expected)
        {
            // Row 5 lies inside the bar. Comparing ARGB values matters because Color equality also
            // compares names, and a pixel read back from a bitmap has none.
            Assert.Equal(expected.ToArgb(), bitmap.GetPixel(column, 5).ToArgb());
        }

        [Fact]
        public void PercentBandsFollowTheRangeAndTheMarkerStandsAtThePercent()
        {
            // With a percent, the top of the scale is 100, so the columns stand for about 20.2,
            // 37.4, 45.5, 62.6 and 70.7. The marker is at round(85 × 99 / 100) = 84.
            Criteria crit = new Criteria { ScoreType = ScoreType.PercentCompliance, Grading = GradingType.Range, LeftValue = 50, MiddleValue = 10, EndValue = 5 };

            Bitmap bitmap = Draw(crit, new Score { Percent = 85 });

            AssertColumn(bitmap, 20, Color.Red);
            AssertColumn(bitmap, 37, Color.Yellow);
            AssertColumn(bitmap, 45, Color.Green);
            AssertColumn(bitmap, 62, Color.Yellow);
            AssertColumn(bitmap, 70, Color.Red);
            AssertColumn(bitmap, 84, Color.Black);
        }

        [Fact]
        public void CountScaleHoldsTheValueAndTheThresholds()
        {
            // Thresholds 10 and 20 with 30 matched: the scale runs to 37.5.
            Criteria crit = new Criteria { ScoreType = ScoreType.SuccessCount, Grading = GradingType.Lower, LeftValue = 10, MiddleValue = 20 };

            // If the value were taken from Percent, the scale would run to 25 and the marker would
            // sit near column 20. Column 79 proves the count is used instead.
            Bitmap bitmap = Draw(crit, new Score { Matched = 30, Percent = 5 });

            // At a top of 37.5, columns 20, 40 and 60 stand for about 7.6, 15.2 and 22.7. The
            // marker is at round(30 / 37.5 × 99) = 79.
            AssertColumn(bitmap, 20, Color.Green);
            AssertColumn(bitmap, 40, Color.Yellow);
            AssertColumn(bitmap, 60, Color.Red);
            AssertColumn(bitmap, 79, Color.Black);
        }
    }
}
