// Stand-in for the host program's SPACommon assembly: the renderer contract that the host
// calls, with only the members that the plug-in uses. Not the host's code.
using System.Collections.Generic;
using SPACommon.Objects;

namespace SPACommon
{
    public delegate void OutputRequestDelegate(object sender, RendererEventArgs e);

    /// <summary>
    /// What the host hands to a renderer beside the report items.
    /// </summary>
    public class FinalReportOutputInformation
    {
    }

    /// <summary>
    /// An output renderer as the host loads it: settings, rendering, display, copy and print.
    /// </summary>
    public interface IOutputRenderer
    {
        event OutputRequestDelegate OutputRequest;

        string LastError { get; }
        string Id { get; }
        string RendererName { get; }
        string Author { get; }
        string Company { get; }
        string ImageFileName { get; }
        string SmallImageFileName { get; }
        string Version { get; }
        bool RequiresOutput { get; }
        bool HasCustomSettings { get; }
        bool CanCopy { get; }
        bool CanPrint { get; }
        bool HasOutputDisplay { get; }
        bool HasOutputFile { get; }
        bool HasDefaultSettings { get; }

        bool ShowCustomSettingsForm(ref Dictionary<string, string> settings);
        bool Initialize(Dictionary<string, string> settings);
        bool RenderOutput(ReportOutput reportOutput, FinalReportOutputInformation finalReportInfo);
        System.Windows.Controls.UserControl DoOutputDisplay();
        bool DoOutputFile(string fileName);
        void DoCopy();
        void DoPrint();
        Dictionary<string, string> GetDefaultSettings(string reportId);
    }
}
