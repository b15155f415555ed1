/*
 * Drives modal forms from inside a test. A timer finds the open modal form while its dialog call
 * is still blocked, reads what it shows, then clicks or closes it. Each test checks what was shown
 * and what the dialog returned or kept.
 */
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
        /// Runs open, which shows a modal form, and hands that form to act once it is up; act
        /// closes it.
        /// </summary>
        static void WhileShown(Action open, Action<Form> act)
        {
            // A Windows Forms timer ticks on the UI thread, and the modal form's own message loop
            // pumps those ticks. This lets act run while open is blocked inside ShowDialog.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                // Until the modal form is up, the tick does nothing, and polling continues every
                // 50 ms.
                if (form == null)
                    return;
                // The timer is stopped before act runs, so act is called only once.
                timer.Stop();
                act(form);
            };
            timer.Start();
            // This call returns only after act has closed the form. If no modal form ever appears,
            // the test hangs here.
            open();
            timer.Dispose();
        }

        /// <summary>
        /// The type, title and text of the form that clicking the strip's button shows.
        /// </summary>
        static Tuple<Type, string, string> ClickStripButton(Score score)
        {
            Criteria crit = new Criteria { Name = "Late tasks", Description = "Tasks that finish late.", Grading = GradingType.Red };
            Button button = ScoreStripTests.Find<Button>(ScoreStripTests.Strip(crit, score));
            Tuple<Type, string, string> shown = null;
            WhileShown(button.PerformClick, form =>
            {
                // The first TextBox holds the shown text in both HelpForm and its
                // AdditionalInformation subclass. Closing the form lets PerformClick return.
                shown = Tuple.Create(form.GetType(), form.Text, form.Controls.OfType<TextBox>().First().Text);
                form.Close();
            });
            return shown;
        }

        [Fact]
        public void InfoButtonShowsTheDescriptionTitledByTheName()
        {
            // With no additional information, the button shows a plain HelpForm, titled by the
            // criterion's name and holding its description.
            Assert.Equal(Tuple.Create(typeof(HelpForm), "Late tasks", "Tasks that finish late."),
                ClickStripButton(new Score { Matched = 1, Total = 2 }));
        }

        [Fact]
        public void AlertButtonShowsTheAdditionalInformation()
        {
            // Once AdditionalInformation is set, the form is the subclass instead, and its title
            // comes from that subclass's constructor.
            Assert.Equal(Tuple.Create(typeof(AdditionalInformation), "Additional Information", "Two tasks have no finish date."),
                ClickStripButton(new Score { Matched = 1, Total = 2, AdditionalInformation = "Two tasks have no finish date." }));
        }

        /// <summary>
        /// One row accepts the edits with OK; the other discards them with Cancel and expects the
        /// starting values back.
        /// </summary>
        [Theory]
        [InlineData("buttonOK", DialogResult.OK, "edited.dotx", "edited", false)]
        [InlineData("buttonCancel", DialogResult.Cancel, "Report.dotx", "out", true)]
        public void WordSettingsShowTheirPropertiesAndTakeEditsOnlyOnOk(string button, DialogResult result, string template, string folder, bool createTaskSheets)
        {
            WordDriverSettings settings = new WordDriverSettings { TemplateDocument = "Report.dotx", OutputDirectory = "out", CreateTaskSheets = true };
            string shown = null;
            DialogResult returned = DialogResult.None;

            WhileShown(() => returned = settings.ShowDialog(), form =>
            {
                TextBox templateBox = (TextBox)form.Controls["textBoxDocumentTemplate"];
                TextBox folderBox = (TextBox)form.Controls["textBoxOutputFolder"];
                CheckBox taskSheets = (CheckBox)form.Controls["checkBoxCreateTaskSheets"];
                // The snapshot is taken before any edit, which proves the controls start from the
                // properties. A bool prints as True.
                shown = templateBox.Text + "|" + folderBox.Text + "|" + taskSheets.Checked;
                templateBox.Text = "edited.dotx";
                folderBox.Text = "edited";
                taskSheets.Checked = false;
                ((Button)form.Controls[button]).PerformClick();
            });

            Assert.Equal("Report.dotx|out|True", shown);
            // The value ShowDialog returns must match the button that was clicked.
            Assert.Equal(result, returned);
            Assert.Equal(template, settings.TemplateDocument);
            Assert.Equal(folder, settings.OutputDirectory);
            Assert.Equal(createTaskSheets, settings.CreateTaskSheets);
        }
    }
}
