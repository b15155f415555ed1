using System;
using System.Drawing;
using System.Windows.Forms;
using SPACommon.Objects;

namespace Renderers
{
    /// <summary>
    /// Shows a score on a bar coloured by the criterion's grading, with a marker at the value and
    /// the value as text on the right.
    /// </summary>
    public class ColorBarGauge : Control
    {
        const int textWidth = 40;

        // In the order of the LED indexes: green, yellow, red, gray.
        static readonly Color[] bandColors = { Color.Green, Color.Yellow, Color.Red, Color.Gray };

        Criteria crit;
        Score score;

        public ColorBarGauge(Criteria crit, Score score)
        {
            this.crit = crit;
            this.score = score;
            Size = new Size(150, 20);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, 0, 0, Width, Height, crit, score, false);
        }

        /// <summary>
        /// Draws the gauge into the given rectangle. A percent is shown on a scale of 0 to 100; a
        /// count or an average on a scale from 0 to a quarter above the largest of the value and
        /// the criterion's thresholds. Each column of the bar takes the LED colour of the value it
        /// stands for. drawBorder frames the bar, for the saved image.
        /// </summary>
        public static void Draw(Graphics g, int x, int y, int width, int height, Criteria crit, Score score, bool drawBorder)
        {
            double value = ScoreStrip.GetScoreValue(crit, score);
            double top = 100;

            if (crit.ScoreType != ScoreType.PercentCompliance)
            {
                double threshold = Math.Max(crit.LeftValue, crit.MiddleValue);
                if (crit.Grading == GradingType.Range)
                    threshold = crit.LeftValue + crit.MiddleValue + crit.EndValue;
                else if (crit.Grading == GradingType.Red)
                    threshold = 0;
                top = Math.Max(value, threshold) * 1.25;
                if (top <= 0)
                    top = 1;
            }

            int barWidth = Math.Max(width - textWidth, 2);
            for (int column = 0; column < barWidth; column++)
            {
                double columnValue = top * column / (barWidth - 1);
                int ledType = ScoreStrip.GetLEDType(crit, columnValue, score.PrerequisitesSatisfied);
                using (Pen pen = new Pen(bandColors[ledType]))
                {
                    g.DrawLine(pen, x + column, y, x + column, y + height - 1);
                }
            }

            int marker = (int)Math.Round(Math.Min(Math.Max(value, 0), top) / top * (barWidth - 1));
            g.FillRectangle(Brushes.Black, x + Math.Min(marker, barWidth - 2), y, 2, height);
            if (drawBorder)
                g.DrawRectangle(Pens.Gray, x, y, barWidth - 1, height - 1);

            string text = (crit.ScoreType == ScoreType.PercentCompliance ? Math.Round(value) + "%" : value.ToString("0.##"));
            using (Font font = new Font("Tahoma", 8))
            {
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Far;
                format.LineAlignment = StringAlignment.Center;
                g.DrawString(text, font, Brushes.Black, new RectangleF(x + barWidth, y, width - barWidth, height), format);
            }
        }
    }
}
