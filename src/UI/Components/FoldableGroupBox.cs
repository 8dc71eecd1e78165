using System.Windows.Forms;

namespace RE434Manager.UI.Components
{
    /// <summary>
    /// Group box that folds to its caption strip, or unfolds to UnfoldedHeight, when the caption
    /// is clicked.
    /// </summary>
    public class FoldableGroupBox : GroupBox
    {
        private const int CaptionHeight = 16;

        private bool isFolded;
        private int unfoldedHeight;

        public bool IsFolded
        {
            get { return isFolded; }
            set
            {
                isFolded = value;
                ApplyFolding();
            }
        }

        public int UnfoldedHeight
        {
            get { return unfoldedHeight; }
            set
            {
                unfoldedHeight = value;
                ApplyFolding();
            }
        }

        /// <summary>
        /// Both properties call this, so the result is the same whichever is set first. An unfolded
        /// box keeps its height until UnfoldedHeight is known. Children are hidden by the clipping
        /// only: their Visible is left alone, as MainForm sets it by admin mode.
        /// </summary>
        private void ApplyFolding()
        {
            if (isFolded)
                Height = CaptionHeight;
            else if (unfoldedHeight > 0)
                Height = unfoldedHeight;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < CaptionHeight)
                IsFolded = !isFolded;
        }
    }
}
