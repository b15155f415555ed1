// Stand-in for the host program's SPACommon.Objects types: criteria, scores and the report
// output that the host hands to its renderers. Plain data, with only the members that the
// plug-in uses. Not the host's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SPACommon.Objects
{
    public enum ScoreType
    {
        PercentCompliance,
        SuccessCount,
        Averge
    }

    public enum GradingType
    {
        Range,
        Red,
        Lower,
        Higher
    }

    public class Criteria
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public ScoreType ScoreType { get; set; }
        public GradingType Grading { get; set; }
        public double LeftValue { get; set; }
        public double MiddleValue { get; set; }
        public double EndValue { get; set; }
        public int ScoreColorCount { get; set; } = 3;
    }

    public class Score
    {
        public double Percent { get; set; }
        public double Raw { get; set; }
        public int Matched { get; set; }
        public int Total { get; set; }
        public bool PrerequisitesSatisfied { get; set; } = true;
        public string AdditionalInformation { get; set; }
        public string ErrorText { get; set; }
    }

    public class RendererEventArgs : EventArgs
    {
        public Criteria Criteria { get; set; }
        public Score Score { get; set; }
    }

    /// <summary>
    /// A task of a project schedule.
    /// </summary>
    public interface IBelrovelTask
    {
    }

    /// <summary>
    /// A display that can print what it shows.
    /// </summary>
    public interface IOutputHost
    {
        bool CanPrint { get; }
        void Print();
    }

    /// <summary>
    /// One criterion's score for one project.
    /// </summary>
    public class ReportOutputItem
    {
        public string ProjectKey { get; set; }
        public Criteria Criteria { get; set; }
        public Score Score { get; set; }
    }

    public class ReportOutput
    {
        public List<ReportOutputItem> OutputItems { get; } = new List<ReportOutputItem>();

        /// <summary>
        /// The distinct project keys of the items, in the order they first appear.
        /// </summary>
        public List<string> ProjectKeys
        {
            get { return OutputItems.Select(item => item.ProjectKey).Distinct().ToList(); }
        }
    }
}
