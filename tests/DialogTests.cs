using System;
using System.Linq;
using System.Windows.Forms;
using SPACommon.Objects;
using Xunit;

namespace Renderers.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Runs open, which shows a modal form, and closes that form once it is up. Returns the
        /// form's title and the text of its text box.
        /// </summary>
        static Tuple<Type, string, string> ShowAndClose(Action open)
        {
            Tuple<Type, string, string> shown = null;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (form == null)
                    return;
                timer.Stop();
                shown = Tuple.Create(form.GetType(), form.Text, form.Controls.OfType<TextBox>().First().Text);
                form.Close();
            };
            timer.Start();
            open();
            timer.Dispose();
            return shown;
        }

        static Button StripButton(Score score)
        {
            Criteria crit = new Criteria { Name = "Late tasks", Description = "Tasks that finish late.", Grading = GradingType.Red };
            ScoreStrip strip = ScoreStripTests.Strip(crit, score);
            return ScoreStripTests.Find<Button>(strip);
        }

        [Fact]
        public void InfoButtonShowsTheDescriptionTitledByTheName()
        {
            Button info = StripButton(new Score { Matched = 1, Total = 2 });

            Assert.Equal(Tuple.Create(typeof(HelpForm), "Late tasks", "Tasks that finish late."), ShowAndClose(info.PerformClick));
        }

        [Fact]
        public void AlertButtonShowsTheAdditionalInformation()
        {
            Button alert = StripButton(new Score { Matched = 1, Total = 2, AdditionalInformation = "Two tasks have no finish date." });

            Assert.Equal(Tuple.Create(typeof(AdditionalInformation), "Additional Information", "Two tasks have no finish date."), ShowAndClose(alert.PerformClick));
        }
    }
}
