using System.Windows.Forms;

namespace Cyleno.Backup.Common.Wizard
{
    /// <summary>
    /// One page of a WizardCtrl: a panel with the title and description the wizard header shows.
    /// </summary>
    public class WizardPage : Panel
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string HelpTopicId { get; set; }
        public string HelpLink { get; set; }
        public string AdvancedHelpLink { get; set; }
    }
}
