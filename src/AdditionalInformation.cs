namespace Renderers
{
    /// <summary>
    /// Shows a score's additional information in the help form.
    /// </summary>
    public class AdditionalInformation : HelpForm
    {
        public AdditionalInformation()
        {
            Text = "Additional Information";
        }

        public string AdditionalInfo
        {
            get { return textBoxHelp.Text; }
            set { textBoxHelp.Text = value; }
        }
    }
}
