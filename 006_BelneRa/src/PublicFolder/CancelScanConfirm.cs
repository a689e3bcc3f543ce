/*
 * Plain Form with two buttons and a label; it does not derive from frmBase.
 */
namespace BelneRa.PublicFolder
{
    public class CancelScanConfirm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label1;
    }
}
