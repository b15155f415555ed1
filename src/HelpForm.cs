using System.Windows.Forms;

namespace Renderers
{
    public partial class HelpForm : Form
    {
        public HelpForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the text modally, titled by caption, until OK closes the form.
        /// </summary>
        public void Show(string text, string caption)
        {
            textBoxHelp.Text = text;
            Text = caption;
            ShowDialog();
        }
    }
}
