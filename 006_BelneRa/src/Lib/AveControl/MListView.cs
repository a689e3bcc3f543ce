namespace AveControl
{
    /// <summary>
    /// List view of the product's control set. The migration tool only keeps it in fields; none of its members is called.
    /// </summary>
    public class MListView : System.Windows.Forms.ListView
    {
    }
}
