/*
 * Acts as the "Screen" output renderer. RenderOutput adds one scorecard per project key in the
 * report to a single ScorecardOutput, and DoOutputDisplay then fills in the scores and hands that
 * same object back as the WPF control to display. RenderOutput must therefore run before
 * DoOutputDisplay, DoCopy or DoPrint. Clicks on a scorecard's filter link are forwarded through
 * OutputRequest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Controls;
using SPACommon;
using SPACommon.Objects;
using SPAInternal;


namespace Renderers
{
    public class ScorecardRenderer : IOutputRenderer
    {
        /// <summary>
        /// Created once and shared by rendering, display, copy and print.
        /// </summary>
        ScorecardOutput scorecardOutput = new ScorecardOutput();
        /// <summary>
        /// Holds the message from the last failed RenderOutput call.
        /// </summary>
        private string lastError = "";


        public event OutputRequestDelegate OutputRequest;


        public string LastError
        {
            get{ return lastError; }
        }

        public string Id
        {
            // Fixed identifier string for this renderer.
            get { return "{7E77349D-E33D-4458-9736-63CA183E5F8F}"; }
        }

        public string RendererName
        {
            get { return "Screen"; }
        }

        public string Author
        {
            get { return Globals.Author; }
        }

        public string Company
        {
            get { return Globals.Author; }
        }

        public string ImageFileName
        {
            get { return "Office-64.png"; }
        }

        public string SmallImageFileName
        {
            get { return "scorecard-icon.png"; }
        }

        public string Version
        {
            get { return Globals.Version; }
        }

        public bool RequiresOutput
        {
            get { return true; }
        }

        public bool HasCustomSettings
        {
            get { return false; }
        }

        public bool ShowCustomSettingsForm(ref Dictionary<string, string> settings)
        {
            return true;
        }

        public bool Initialize(Dictionary<string, string> settings)
        {         
            return true;
        }

        public bool RenderOutput(ReportOutput reportOutput, FinalReportOutputInformation finalReportInfo)
        {

            // An empty item list fails with a message, and no scorecard is built.
            if(reportOutput.OutputItems.Count()==0)
            {
                lastError="No report items to generate";
                return false;
            }
            bool retVal = true;

            try
            {

                Globals.Log.WriteLogLine(LogType.Verbose, "Rendering scorecard output");
                if (reportOutput.OutputItems.Count == 0)
                {
                    Globals.Log.WriteLogLine(LogType.Verbose, "Scorecard - Report Output Items == 0");
                    return true;
                }

              
                // One scorecard is added for each project key, all in the same ScorecardOutput.
                foreach (string projKey in reportOutput.ProjectKeys)
                {
                    Globals.Log.WriteLogLine(LogType.Verbose, "Adding scorecard for Project " + projKey);
                    scorecardOutput.AddScorecard(reportOutput, projKey);
                }
                // Filter-link clicks from the scorecards go through FilterClicked, which re-raises
                // them as OutputRequest.
                scorecardOutput.FilterLinkClicked += new EventHandler<RendererEventArgs>(FilterClicked);



            }
            catch(Exception ex)
            {
                // Any exception becomes a false result, with its message kept in LastError.
                lastError = ex.Message;
                retVal = false;
            }
            return retVal;
            
        }   

        /// <summary>
        /// Re-raises a scorecard filter click as OutputRequest with the same arguments, and does
        /// nothing when nothing is attached.
        /// </summary>
        public void FilterClicked(object sender, RendererEventArgs e)
        {

            if (OutputRequest != null)
            {
                OutputRequest(this,e);
            }
        }

        public System.Windows.Controls.UserControl DoOutputDisplay()
        {
            // Fills in the scores before the control is returned for display.
            scorecardOutput.DisplayScores();
            return scorecardOutput;
        }

        public bool DoOutputFile(string fileName)
        {
           return true;
        }

        public bool CanCopy
        {
            get { return true; }
        }

        public bool CanPrint
        {
            get { return true; }
        }

        public bool HasOutputDisplay
        {
            get { return true; }
        }

        public bool HasOutputFile
        {
            get { return false; }
        }

        public void DoCopy()
        {
            scorecardOutput.Copy();
        }

        public void DoPrint()
        {
            scorecardOutput.Print();
        }

        public bool HasDefaultSettings
        {
            get { return false; }
        }

        public Dictionary<string, string> GetDefaultSettings(string reportId)
        {
            return null;
        }
    }
}
