namespace AveControl
{
    /// <summary>
    /// Group box of the product's control set. The migration tool only keeps it in fields; none of its members is called.
    /// </summary>
    public class MGroupBox : System.Windows.Forms.GroupBox
    {
    }
}
