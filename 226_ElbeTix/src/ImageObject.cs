using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;

namespace ElbeTix
{
    /// <summary>
    /// A bitmap holding Count frames of equal width side by side.
    /// </summary>
    public class ImageObject
    {
        public Bitmap img;
        public int Width;//width of a frame
        public int Height;
        public int Count;//count of frame
        public Rectangle lr;	

        public ImageObject(string str, int count, Rectangle r)
        {
            Count = count;
            lr = r;
            img = GetResBitmap(str);
            if (img != null)
            {
                // Integer division: a 400-pixel-wide strip with 4 frames gives 100-pixel frames. A
                // Count of 0 throws. If the resource is missing, Width and Height stay 0.
                this.Width = img.Width / Count;
                this.Height = img.Height;
            }
        }

        /// <summary>
        /// There is no Dispose method, so the bitmap is freed only when the garbage collector
        /// finalizes this object.
        /// </summary>
        ~ImageObject()
        {
            if (img != null)
            {
                img.Dispose();
            }
        }

        /// <summary>
        /// seach the resource in assembly that you give.
        /// </summary>
        /// <param name="str">the resource you want to seach.</param>
        /// <returns>find the resource</returns>
        protected Stream FindStream(string str)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            string[] ass = assembly.GetManifestResourceNames();
            foreach (string s in ass)
            {
                // The manifest name must match exactly, including case and its namespace prefix.
                if (s == str)
                {
                    return assembly.GetManifestResourceStream(s);
                }
            }

            return null;
        }

        /// <summary>
        /// Load image from assemblye by name
        /// </summary>
        /// <param name="str">the resource name</param>
        /// <returns>the bitmap </returns>
        protected Bitmap GetResBitmap(string str)
        {
            Stream stream = FindStream(str);
            if (stream == null)
                return null;
            // The stream is not closed here, because a Bitmap needs its source stream open for its
            // whole lifetime.
            return new Bitmap(stream);
        }
    }
}
