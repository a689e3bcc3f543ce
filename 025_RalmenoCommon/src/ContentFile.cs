using System;
using System.Text;
using System.IO;
using System.Net.Sockets;
using System.Diagnostics;

namespace Ralmeno.Common
{
    ///<summary>
    /// Content file holds the content that read from the job file. Content file provides a simle IO way for connector to read. And once the file reaches end, content file can
    /// help to judge job complete.
    ///</summary>
    public class ContentFile
    {
        /// <summary>
        /// Each line of the file is one flag byte, the text in UTF-8, then CR LF. The stream is
        /// opened for read and write so that SetFlag can overwrite the flag byte in place.
        /// </summary>
        private FileStream fs;

        /// <summary>
        /// Define the read buffer size in bytes.
        /// </summary>
        public const int BufferSize = 4096;
        private byte[] mBuffer = new byte[BufferSize];
        private long totalsize;
        /// <summary>
        /// Start of the line most recently returned by GetContent, which is where SetFlag writes.
        /// nextPosit is where the following line starts.
        /// </summary>
        private long lastPosit;
        private long nextPosit;
        private bool bEndOfFile;

        /// <summary>
        /// Contructor function.
        /// </summary>
        public ContentFile()
        {
        }

        /// <summary>
        /// Initialize system resource for content file. This function opens a file and gets its totalsize.
        /// </summary>
        /// <param name="filepath">The path for the content file.</param>
        public void Initialize(string filepath)
        {
            fs = null;
            try
            {
                fs = new FileStream(filepath, FileMode.Open, FileAccess.ReadWrite);
            }
            catch (Exception e)
            {
                throw new Exception("Cannot open the job content file:" + e.Message + ". Please check if the file:" + filepath +
                    " exists and can be opened.");
            }
            totalsize = fs.Length;
            lastPosit = 0;
            nextPosit = 0;
            bEndOfFile = false;
        }

        /// <summary>
        /// Release all system resource has been allocated with this content file process.
        /// </summary>
        public void Dispose()
        {
            if (fs != null)
            {
                fs.Close();
                fs = null;
            }
        }

        /// <summary>
        /// Get a line content from the cursor. And the returned flag indicates whether the line has been process or not.
        /// </summary>
        /// <param name="flag">Store if the line has been processed.</param>
        ///<returns>The string content read.</returns>
        public string GetContent(ref byte flag)
        {
            // Once this is set, either by reaching the end or by an over-long line, every later
            // call returns null.
            if (bEndOfFile)
            {
                // Trying to read beyond end of file, return null.
                return null;
            }
            // Find the next 0xd byte.
            fs.Seek(nextPosit, SeekOrigin.Begin);
            int n, last = 0, i;
            bool found = false;
            // Reads 256 bytes at a time at offsets 0, 256, ... 3840, so each read fits in the
            // 4096-byte buffer.
            while (last < BufferSize)
            {
                n = fs.Read(mBuffer, last, 256);
                for (i = last; i < last + n; i++)
                {
                    if (mBuffer[i] == '\r')
                    {
                        // end of line found.
                        last = i;
                        found = true;
                        break;
                    }
                }
                // A short read with no CR means the file has ended. The remaining bytes form the
                // last line, even without a terminator.
                if (!found && n < 256)
                {
                    last += n;
                    bEndOfFile = true;
                    found = true;
                }
                if (found)
                {
                    break;
                }
                last += n;
            }
            // No CR was found in 4096 bytes, so the line cannot be held. End of file is set first
            // so the reader stops instead of retrying the same line.
            if (last >= BufferSize)
            {
                bEndOfFile = true;
                throw new Exception("ReadContent buffer is not big enough.");
            }
            lastPosit = nextPosit;
            // Skips the CR and the LF that is assumed to follow it. Example: a CR at offset 30 of
            // a line starting at 100 puts the next line at 132.
            nextPosit = lastPosit + last + 2;
            // Lines under 10 bytes count as empty. The position still moves past them and flag is
            // left unchanged, so callers must check isEndOfFile to tell a skipped line from the
            // end.
            if (last < 10)
            {
                // empty line.
                return null;
            }
            flag = mBuffer[0];
            // Byte 0 is the flag. The text is bytes 1 to last-1, without the CR.
            string s = Encoding.UTF8.GetString(mBuffer, 1, last - 1);
            return s;
        }

        /// <summary>
        /// Process the job file, make it can be used by the restart job.
        /// </summary>
        /// <param name="joboption">Be the indicator that how to restart the file.</param>
        /// <param name="filepath">The job file path.</param>
        /// <returns>Integer indicating if the processing is successfull or not.</returns>
        public static int ProcessContentFile(int joboption, string filepath)
        {
            // A joboption of 0 or less is returned unchanged. A missing file returns 0.
            if (joboption > 0)
            {
                if (File.Exists(filepath))
                {
                    if (joboption == 2)
                    {
                        //If failed switch,need to change flag.
                        try
                        {
                            byte[] buffer = new byte[BufferSize];
                            FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                            bool runOn = false;
                            int n = BufferSize;
                            int i;
                            long posit = 0, temppos = 0;
                            // Stops after the first read shorter than the buffer, which marks the
                            // end of the file.
                            while (n >= BufferSize)
                            {
                                posit = fs.Position;
                                n = fs.Read(buffer, 0, BufferSize);
                                // A LF was the last byte of the previous chunk, so the next line's
                                // flag byte is the first byte of this one.
                                if (runOn)
                                {
                                    buffer[0] = 32;
                                }
                                runOn = false;
                                for (i = 0; i < n; i++)
                                {
                                    // The byte after each LF is the next line's flag and is reset
                                    // to a space (32). The first line's flag at offset 0 is never
                                    // touched.
                                    if (buffer[i] == '\n')
                                    {
                                        i++;
                                        if (i < n)
                                        {
                                            buffer[i] = 32;
                                        }
                                        else
                                        {
                                            runOn = true;
                                        }
                                    }
                                }
                                temppos = fs.Position;
                                // Writes the chunk back over where it was read, then returns to
                                // the read position for the next chunk.
                                fs.Seek(posit, SeekOrigin.Begin);
                                fs.Write(buffer, 0, n);
                                fs.Seek(temppos, SeekOrigin.Begin);
                            }
                            fs.Flush();
                            fs.Close();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Cannot process the content file when restart the job : " + ex.Message);
                        }
                    }
                }
                else
                {
                    joboption = 0;
                }
            }
            return joboption;
        }

        /// <summary>
        /// Get the progress percentage.
        /// </summary>
        /// <returns>Percentage integer (1-100).</returns>
        public int GetProgress()
        {
            // Example: nextPosit 490 in a 1000-byte file gives (500 * 100) / 1000 = 50. A
            // totalsize of 0 makes the division throw.
            int p = (int)((nextPosit + 10) * 100 / totalsize);
            return p;
        }

        /// <summary>
        /// Get the end of file flag.
        /// </summary>
        /// <returns>True means come to the file end.</returns>
        public bool isEndOfFile()
        {
            return bEndOfFile;
        }

        /// <summary>
        /// Set the flag of the last line. If the last line is successfully processed, the flag is set to 'Y', else it is 'N'.
        /// </summary>
        /// <param name="result">If it is less than zero the last line is failed.</param>
        /// <returns>Zero is successful, or negative number is returned.</returns>
        public int SetFlag(int result)
        {
            // Rewrites the flag byte of the last line read, including a line that GetContent
            // returned as empty. Always returns 0.
            this.fs.Seek(lastPosit, SeekOrigin.Begin);
            byte f = (byte)'Y';
            if (result < 0)
            {
                f = (byte)'N';
            }
            this.fs.WriteByte(f);
            return 0;
        }
    }
}
