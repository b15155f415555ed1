// Stand-in for the docking library's WPF controls, written on WPF's own TabControl: a dock
// site holding a tabbed MDI container whose tabs are the document windows. Only the members
// that the plug-in uses. Not the library's code.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/controls", "ActiproSoftware.Windows.Controls.Docking")]

namespace ActiproSoftware.Windows.Controls.Docking
{
    /// <summary>
    /// Holds a TabbedMdiContainer as its content.
    /// </summary>
    public class DockSite : ContentControl
    {
        internal TabbedMdiContainer Container
        {
            get { return Content as TabbedMdiContainer; }
        }

        public IList<DocumentWindow> DocumentWindows
        {
            get { return Container.Items.OfType<DocumentWindow>().ToList(); }
        }

        public IList<DocumentWindow> Documents
        {
            get { return DocumentWindows; }
        }

        /// <summary>
        /// The selected tab, or null when there is none.
        /// </summary>
        public DockingWindow ActiveWindow
        {
            get { return Container.SelectedItem as DockingWindow; }
        }
    }

    public class TabbedMdiContainer : TabControl
    {
        public double InitialDocumentHeight { get; set; }

        public double InitialDocumentWidth { get; set; }

        public bool AreInitialTabsFloating { get; set; }

        public DockSite DockSite
        {
            get { return Parent as DockSite; }
        }
    }

    /// <summary>
    /// A tab of the container, titled by Title and showing Content.
    /// </summary>
    public class DockingWindow : TabItem
    {
        public string Title
        {
            get { return Header as string; }
            set { Header = value; }
        }

        public void Activate(bool focus)
        {
            IsSelected = true;
            if (focus)
            {
                Focus();
            }
        }
    }

    public class DocumentWindow : DockingWindow
    {
        /// <summary>
        /// Adds the new window as a tab of the dock site's container.
        /// </summary>
        public DocumentWindow(DockSite dockSite)
        {
            dockSite.Container.Items.Add(this);
        }
    }
}
