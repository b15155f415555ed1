/*
 * Builds a two-project report by hand, passes it through the IOutputRenderer calls in order
 * (Initialize, RenderOutput, then the display, copy and print members) and hosts the returned
 * control in a WPF window. The first argument chooses the path: word runs a Windows Forms dialog
 * and exits, never creating a WPF Application, while html, excel and mapping open their dialog
 * over the finished window. Each dialog starts from the shared template path and temp folder, and
 * prints its properties only when the user accepts it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Renderers;
using SPACommon;
using SPACommon.Objects;
using SPAInternal;

namespace Example
{
    /// <summary>
    /// Plays the host's part: scores two projects and shows the Screen renderer's scorecard. With
    /// one argument, word, html, excel or mapping, it shows that settings dialog as a renderer
    /// would and writes its properties on OK.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The path has no extension: each dialog appends its own (.dotx, .html, .xlsx) to the same
        /// base in the Templates folder beside the running program.
        /// </summary>
        static readonly string template = Path.Combine(Win32Helper.GetSPALocation(), "Templates", "Report");
        static readonly string outputFolder = Path.GetTempPath();

        /// <summary>
        /// WPF windows and both kinds of modal dialog need a single-threaded apartment, so Main
        /// must keep this attribute.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // With no argument the scorecard opens with no dialog. Any arguments after the first
            // are ignored.
            string dialog = args.Length > 0 ? args[0] : "";
            // The Word dialog is Windows Forms: it runs before, and without, any WPF type.
            if (dialog == "word")
                ShowWordSettings();
            else
                ShowScorecard(dialog);
        }

        static void ShowWordSettings()
        {
            WordDriverSettings settings = new WordDriverSettings();
            settings.TemplateDocument = template + ".dotx";
            settings.OutputDirectory = outputFolder;
            settings.CreateTaskSheets = true;
            // Windows Forms ShowDialog returns a DialogResult, so only OK prints. Cancel prints
            // nothing, and DialogTests shows the properties keep their old values then.
            if (settings.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                WriteSettings(settings.TemplateDocument, settings.OutputDirectory, settings.CreateTaskSheets);
        }

        /// <summary>
        /// The HTML dialog has no task-sheet option, so its caller passes false for the third line.
        /// </summary>
        static void WriteSettings(string templateDocument, string outputDirectory, bool createTaskSheets)
        {
            Console.WriteLine("Template: " + templateDocument);
            Console.WriteLine("Output folder: " + outputDirectory);
            Console.WriteLine("Include matching tasks: " + createTaskSheets);
        }

        static ReportOutput BuildReport()
        {
            // The five criteria cover all three score types and all four gradings. For count and
            // average criteria, ColorBarGauge scales the bar to a quarter above the larger of the
            // value and the threshold.
            Criteria onSchedule = new Criteria { Name = "Tasks on schedule", Description = "Share of the tasks that finish by their baseline finish date.", ScoreType = ScoreType.PercentCompliance, Grading = GradingType.Higher, LeftValue = 60, MiddleValue = 80 };
            // For Range grading, ColorBarGauge adds the three values (95 + 5 + 5 = 105) to get its
            // threshold, but this criterion is a percent, so its bar stays on a 0 to 100 scale.
            Criteria baseline = new Criteria { Name = "Tasks with a baseline", ScoreType = ScoreType.PercentCompliance, Grading = GradingType.Range, LeftValue = 95, MiddleValue = 5, EndValue = 5 };
            Criteria unassigned = new Criteria { Name = "Tasks without resources", ScoreType = ScoreType.SuccessCount, Grading = GradingType.Red };
            Criteria duration = new Criteria { Name = "Average task duration (days)", ScoreType = ScoreType.Averge, Grading = GradingType.Lower, LeftValue = 5, MiddleValue = 10 };
            Criteria constraints = new Criteria { Name = "Tasks with constraints", ScoreType = ScoreType.SuccessCount, Grading = GradingType.Lower, LeftValue = 2, MiddleValue = 5, ScoreColorCount = 2 };

            ReportOutput report = new ReportOutput();
            // Project keys group the items. ScorecardPanel keeps only the items whose key matches
            // its own, so Alpha and Beta each get four strips, and their sets of criteria differ.
            string alpha = @"projects\Alpha.xml";
            string beta = @"projects\Beta.xml";
            report.OutputItems.Add(new ReportOutputItem { ProjectKey = alpha, Criteria = onSchedule, Score = new Score { Percent = 85, Matched = 34, Total = 40 } });
            report.OutputItems.Add(new ReportOutputItem { ProjectKey = alpha, Criteria = baseline, Score = new Score { Percent = 88, Matched = 35, Total = 40 } });
            report.OutputItems.Add(new ReportOutputItem { ProjectKey = alpha, Criteria = unassigned, Score = new Score { Matched = 3, Total = 40 } });
            report.OutputItems.Add(new ReportOutputItem { ProjectKey = alpha, Criteria = duration, Score = new Score { Raw = 7.5, Matched = 40, Total = 40 } });
            report.OutputItems.Add(new ReportOutputItem { ProjectKey = beta, Criteria = onSchedule, Score = new Score { Percent = 55, Matched = 11, Total = 20 } });
            // The only item whose prerequisites fail. ColorBarGauge passes this flag to GetLEDType
            // for every column of the bar.
            report.OutputItems.Add(new ReportOutputItem { ProjectKey = beta, Criteria = baseline, Score = new Score { Percent = 40, Matched = 8, Total = 20, PrerequisitesSatisfied = false } });
            report.OutputItems.Add(new ReportOutputItem { ProjectKey = beta, Criteria = unassigned, Score = new Score { Matched = 0, Total = 20 } });
            // This text goes to the additional-information form that the strip's button opens, as
            // DialogTests checks.
            report.OutputItems.Add(new ReportOutputItem { ProjectKey = beta, Criteria = constraints, Score = new Score { Matched = 4, Total = 20, AdditionalInformation = "Two of the four constraints fix a start date." } });
            return report;
        }

        static void ShowScorecard(string dialog)
        {
            IOutputRenderer renderer = new ScorecardRenderer();
            // The renderer gets an empty settings dictionary, which is all this program needs.
            renderer.Initialize(new Dictionary<string, string>());
            // If rendering fails, the error is printed and the method returns before any WPF
            // Application or window exists.
            if (!renderer.RenderOutput(BuildReport(), new FinalReportOutputInformation()))
            {
                Console.WriteLine(renderer.LastError);
                return;
            }
            // The handler prints the criterion name and matched count from the event's arguments
            // whenever the renderer raises OutputRequest.
            renderer.OutputRequest += (sender, e) => Console.WriteLine(e.Criteria.Name + ": " + e.Score.Matched + " matched");

            // A process may create only one WPF Application, and the word path never reaches this
            // line.
            Application application = new Application();
            DockPanel content = new DockPanel();
            ToolBar toolBar = new ToolBar();
            // By default a DockPanel stretches its last child over the remaining space. The
            // toolbar must therefore be added first, and the renderer's display last.
            DockPanel.SetDock(toolBar, Dock.Top);
            // Each button appears only if the renderer reports that it can perform the action.
            if (renderer.CanCopy)
                toolBar.Items.Add(ToolBarButton("Copy", renderer.DoCopy));
            if (renderer.CanPrint)
                toolBar.Items.Add(ToolBarButton("Print", renderer.DoPrint));
            content.Children.Add(toolBar);
            content.Children.Add(renderer.DoOutputDisplay());

            Window window = new Window { Title = renderer.RendererName, Content = content, Width = 760, Height = 600 };
            // Waiting for ContentRendered opens the dialog over a scorecard that is already drawn.
            // The dialog runs on the window's own message loop.
            if (dialog != "")
                window.ContentRendered += (sender, e) => ShowSettings(dialog);
            // Blocks until the window closes.
            application.Run(window);
        }

        /// <summary>
        /// Wraps a parameterless renderer action as a click handler, so any sender and event
        /// arguments are dropped.
        /// </summary>
        static Button ToolBarButton(string text, Action action)
        {
            Button button = new Button { Content = text };
            button.Click += (sender, e) => action();
            return button;
        }

        static void ShowSettings(string dialog)
        {
            // The value word never arrives here, because Main sends it to the Windows Forms path.
            switch (dialog)
            {
                case "html":
                    HTMLDriverSettings html = new HTMLDriverSettings();
                    html.TemplateDocument = template + ".html";
                    html.OutputDirectory = outputFolder;
                    // The stylesheet is listed so it can be shown among the dialog's additional
                    // files.
                    html.AdditionalFiles = new List<string> { Path.Combine(Win32Helper.GetSPALocation(), "Templates", "scorecard.css") };
                    // WPF ShowDialog returns a nullable bool, so a false or null result skips the
                    // printing.
                    if (html.ShowDialog() == true)
                    {
                        WriteSettings(html.TemplateDocument, html.OutputDirectory, false);
                        Console.WriteLine("Additional files: " + string.Join(", ", html.AdditionalFiles));
                    }
                    break;
                case "excel":
                    ExcelGraphicsDriverSettings excel = new ExcelGraphicsDriverSettings();
                    excel.TemplateDocument = template + ".xlsx";
                    excel.OutputDirectory = outputFolder;
                    excel.CreateTaskSheets = true;
                    if (excel.ShowDialog() == true)
                        WriteSettings(excel.TemplateDocument, excel.OutputDirectory, excel.CreateTaskSheets);
                    break;
                case "mapping":
                    // The starting mapping is a text field with a value to match. Text3 is one of
                    // the Text1 to Text30 names that ProjectUtils lists as user-definable string
                    // fields.
                    TaskMappingDefinition mapping = new TaskMappingDefinition(MappingRelationship.TextField, "Text3", "Late");
                    // These strings label the dialog's header and its four relationship choices.
                    mapping.MappingHeaderText = "Late tasks";
                    mapping.NotIdentifiedText = "Not identified";
                    mapping.CustomFlagText = "Flag field";
                    mapping.CustomTextFieldText = "Text field with the value";
                    mapping.CustomFilterText = "Filter";
                    if (mapping.ShowDialog() == true)
                        Console.WriteLine("Mapping: " + mapping.Relationship + " " + mapping.FieldName + " " + mapping.TextValue);
                    break;
                default:
                    // Names the accepted values, so an unknown argument still leaves the scorecard
                    // window open.
                    Console.WriteLine("Unknown dialog: " + dialog + " (word, html, excel or mapping)");
                    break;
            }
        }
    }
}
