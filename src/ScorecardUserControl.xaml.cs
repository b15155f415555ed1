using System.Windows.Controls;

namespace Renderers
{
    /// <summary>
    /// Interaction logic for ScorecardUserControl.xaml
    /// </summary>
    public partial class ScorecardUserControl : UserControl
    {
        public ScorecardUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The Windows Forms panel that holds this scorecard's strips.
        /// </summary>
        public ScorecardPanel ScorecardPanel
        {
            get { return scorecardPanel; }
        }
    }
}
