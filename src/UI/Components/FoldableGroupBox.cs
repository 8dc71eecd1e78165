using System.Windows.Forms;
namespace RE434Manager.UI.Components
{
    public class FoldableGroupBox : GroupBox
    {
        public bool IsFolded { get; set; }
        public int UnfoldedHeight { get; set; }
    }
}
