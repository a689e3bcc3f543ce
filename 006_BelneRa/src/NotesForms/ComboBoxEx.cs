using System.Windows.Forms;

namespace BelneRa.NotesForms
{
    /// <summary>
    /// Combo box of the Notes wizard (its user ID files). The migration tool only keeps it in fields; none of its members is called.
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
    }
}
