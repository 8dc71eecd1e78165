using System;
using System.Windows.Forms;
using RE434Manager.Logic.Filter;
namespace RE434Manager.UI.Filters
{
    public class FilterUser : UserControl
    {
        public void Initialize() { }
        public GeneralFilter CurrentFilter { get { return new GeneralFilter(); } }
        public event EventHandler FilterChanged;
    }
}
