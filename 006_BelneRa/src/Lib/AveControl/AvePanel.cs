namespace AveControl
{
    /// <summary>
    /// Panel of the product's control set. The migration tool only keeps it in fields; none of its members is called.
    /// </summary>
    public class AvePanel : System.Windows.Forms.Panel
    {
    }
}
