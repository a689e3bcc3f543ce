using System.Drawing;
using System.Windows.Forms;

namespace ElbeTix
{
    /// <summary>
    /// The check box of the skinned forms; the select-all handlers find it by its type name.
    /// </summary>
    public class AveCheckBox : System.Windows.Forms.CheckBox
    {
        public AveCheckBox()
        {
            BackColor = Color.Transparent;
        }
    }
}
