/*
 * Gives borderless forms rounded top corners by replacing their window region with an outline
 * chosen by a shape name. CreateControlRegion ignores null and non-Form controls and passes the
 * name to CalculateControlGraphicsPath. That method stacks a few one-pixel-high rows, each inset
 * less than the row above, on top of one full-width body rectangle.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;

namespace ElbeTix
{
	public class BitmapRegion
	{
		
		public BitmapRegion()
		{
		}

		/// <summary>
		/// The string parameter is a shape name, not a flag. Callers pass names such as
		/// "DoubleMessageForm", which must match a branch below.
		/// </summary>
		public static void CreateControlRegion(Control control,string isMainForm){

			if (control==null){
				return;
			}

			if(control is Form){
				Form form=(Form)control;

				GraphicsPath objectPath=CalculateControlGraphicsPath(isMainForm); 
				form.Region=new Region(objectPath);
			}
		}


        private static GraphicsPath CalculateControlGraphicsPath(string isMainForm)
        {
            GraphicsPath objectPath = new GraphicsPath();

            // Each branch insets its top rows by the same amount on both sides. For "Form1", row 0
            // starts at x=5 with width 611 and ends at 616, leaving 5 pixels free on the right of
            // the 621-pixel body.
            if (isMainForm == "Form1")
            {
                objectPath.AddRectangle(new Rectangle(5, 0, 611, 1));
                objectPath.AddRectangle(new Rectangle(3, 1, 615, 1));
                objectPath.AddRectangle(new Rectangle(2, 2, 617, 1));
                objectPath.AddRectangle(new Rectangle(1, 3, 619, 1));
                objectPath.AddRectangle(new Rectangle(1, 4, 619, 1));
                objectPath.AddRectangle(new Rectangle(0, 5, 621, 685));

            }
            else if ((isMainForm == "ErrorForm") || (isMainForm == "YNForm"))
            {
                objectPath.AddRectangle(new Rectangle(5, 0, 502, 1));
                objectPath.AddRectangle(new Rectangle(2, 1, 508, 1));
                objectPath.AddRectangle(new Rectangle(1, 2, 510, 1));
                objectPath.AddRectangle(new Rectangle(1, 3, 510, 1));
                objectPath.AddRectangle(new Rectangle(0, 4, 512, 165));
            }
            else if (isMainForm == "RBSYNForm")
            {
                objectPath.AddRectangle(new Rectangle(5, 0, 502, 1));
                objectPath.AddRectangle(new Rectangle(2, 1, 508, 1));
                objectPath.AddRectangle(new Rectangle(1, 2, 510, 1));
                objectPath.AddRectangle(new Rectangle(1, 3, 510, 1));
                objectPath.AddRectangle(new Rectangle(0, 4, 512, 303));
            }
            else if (isMainForm == "Form2")
            {
                objectPath.AddRectangle(new Rectangle(5, 0, 391, 1));
                objectPath.AddRectangle(new Rectangle(3, 1, 395, 1));
                objectPath.AddRectangle(new Rectangle(2, 2, 397, 1));
                objectPath.AddRectangle(new Rectangle(1, 3, 399, 1));
                objectPath.AddRectangle(new Rectangle(1, 4, 399, 1));
                objectPath.AddRectangle(new Rectangle(0, 5, 401, 300));
            }
            else if (isMainForm == "WebServiceForm")
            {
                objectPath.AddRectangle(new Rectangle(5, 0, 391, 1));
                objectPath.AddRectangle(new Rectangle(2, 1, 395, 1));
                objectPath.AddRectangle(new Rectangle(1, 2, 397, 1));
                objectPath.AddRectangle(new Rectangle(1, 3, 397, 1));
                objectPath.AddRectangle(new Rectangle(0, 4, 399, 308));
            }
            else if (isMainForm == "DoubleMessageForm")
            {
                objectPath.AddRectangle(new Rectangle(5, 0, 502, 1));
                objectPath.AddRectangle(new Rectangle(2, 1, 508, 1));
                objectPath.AddRectangle(new Rectangle(1, 2, 510, 1));
                objectPath.AddRectangle(new Rectangle(1, 3, 510, 1));
                objectPath.AddRectangle(new Rectangle(0, 4, 512, 330));
            }
            // A name that matches no branch returns an empty path, so the region built from it has
            // no area.
            return objectPath;
        }
	}
}
