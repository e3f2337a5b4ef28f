/*
 * Shadowed, fixed-size DSkin form whose appearance comes entirely from InitializeComponent.
 */
using DSkin.Forms;
using System.Windows.Forms;

namespace CatchTools
{
    public partial class DskinPasteFm : DSkinForm
    {
        public DskinPasteFm()
        {
            InitializeComponent();
        }
    }
}
