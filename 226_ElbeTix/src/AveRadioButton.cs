using System.Drawing;
using System.Windows.Forms;

namespace ElbeTix
{
    /// <summary>
    /// The radio button of the skinned forms.
    /// </summary>
    public class AveRadioButton : System.Windows.Forms.RadioButton
    {
        public AveRadioButton()
        {
            BackColor = Color.Transparent;
        }
    }
}
