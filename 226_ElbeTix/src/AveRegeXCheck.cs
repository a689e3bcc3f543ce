/*
 * Validates user input for IP addresses, port numbers and file paths, and picks a free TCP port.
 * GetPort runs netstat once, then moves the requested port away from values already in the
 * caller's list and from ports netstat reports, testing each candidate with CheckPort against the
 * captured text. CheckFilePath asks WMI for local fixed disks and narrows the drive-letter range
 * of its path pattern to the letters found.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Management;
using System.Diagnostics;
using System.Collections;

namespace ElbeTix
{
	/// <summary>
	/// RegeXCheck 的摘要说明。
	/// </summary>
	
	public class AveRegeXCheck
	{
		public AveRegeXCheck()
		{	
		}
        /// <summary>
        /// check IP
        /// </summary>
        /// <param name="textbox">IP string</param>
        /// <returns></returns>
		public static bool CheckIPAddress(string textbox)
		{
            // Only strings made solely of numeric characters and dots reach the pattern; any other
            // string returns true without being checked.
            if (IsNum(textbox))
            {
                string pattern = "^(([1-9]?[0-9]|1[0-9]{2}|2([0-4][0-9]|5[0-5]))\\.){3}([1-9]?[0-9]|1[0-9]{2}|2([0-4][0-9]|5[0-5]))$";
                return System.Text.RegularExpressions.Regex.IsMatch(textbox, pattern);
            }
            else
                return true;
		}

        /// <summary>
        /// return is number
        /// </summary>
        /// <param name="str">string</param>
        /// <returns>result</returns>
        public static bool IsNum(string str)
        {
            // char.IsNumber also accepts non-ASCII numeric characters; an empty string returns
            // true, and null throws when Length is read.
            for (int n = 0; n < str.Length; n++)
            {
                if (char.IsNumber(str, n) == false)
                {
                    if (str[n] != '.')
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// check port
        /// </summary>
        /// <param name="textbox">textbox</param>
        /// <returns></returns>
		public static bool CheckInputNum(string textbox)
		{
            // Accepts 1 to 65535 with no sign or leading zeros, so "0", "080" and "65536" all
            // fail.
            string pattern = "^([1-9][0-9]{0,3}|[1-5][0-9]{4}|6[0-4][0-9]{3}|65[0-4][0-9]{2}|655[0-2][0-9]{1}|6553[0-5])$";
            bool flag = System.Text.RegularExpressions.Regex.IsMatch(textbox, pattern);
            if (flag)
            {
                int a = Convert.ToInt32(textbox);
                if (a < 0 || a > 65535)
                {
                    return false;
                }
                return true;
            }
            return flag;
		}



        /// <summary>
        /// 获取端口
        /// </summary>
        /// <param name="port">端口</param>
        /// <param name="alist">其他端口列表</param>
        /// <returns></returns>
        public static string GetPort(string port, ArrayList alist)
        {
            try
            {
                // Keeps the requested value so the end of the method can tell whether the port was
                // moved.
                string prot_buff = port;
                //get port list
                Process p = new Process();
                p.StartInfo = new ProcessStartInfo("netstat", "-nao");
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.Start();
                // The netstat output is captured once, and every later availability check works on
                // this single snapshot.
                string result = p.StandardOutput.ReadToEnd();
                int a = 0;
                bool flag = false;
                for (int i = 0; i < alist.Count; i++)
                {
                    // Entries are trimmed before comparing; a value that appears at least twice in
                    // the list forces a restart from 11010, while a single appearance does not.
                    if (port == alist[i].ToString().Trim())
                    {
                        a++;
                        if (a >= 2)
                        {
                            port = "11010";
                            int z = 0;
                            // IndexOf compares the untrimmed entries and steps the candidate up
                            // until it is absent: with "11010" and "11011" listed, the candidate
                            // becomes "11012".
                            while (alist.IndexOf(port) >= 0)
                            {
                                z = Int32.Parse(port) + 1;
                                port = z.ToString();
                            }
                            flag = true;
                            break;
                        }
                    }
                }
                if (!flag)
                {
                    if (!CheckPort(result, port))
                    {
                        port = "11010";
                        int z = 0;
                        while (alist.IndexOf(port) >= 0)
                        {
                            z = Int32.Parse(port) + 1;
                            port = z.ToString();
                        }
                    }
                }
                // Each candidate that netstat shows in use is skipped, along with any list entries
                // it lands on, so the result is absent from both the snapshot and the list.
                while (!CheckPort(result, port))
                {
                    port = (Int32.Parse(port) + 1).ToString();
                    while (alist.IndexOf(port) >= 0)
                    {
                        port = (Int32.Parse(port) + 1).ToString();
                    }
                }
                // Returns the new port only when it differs from the request; null means the
                // requested port can stay, or that an error was logged, for instance when a
                // non-numeric value reaches Int32.Parse.
                if (prot_buff != port)
                {
                    return port;
                }
                return null;
            }
            catch (Exception ex)
            {
                Form1.myLog.Error(Form1.log.GetString("L0077", Form1.culture) + ex.Message);
            }
            return null;
        }
        /// <summary>
        /// 判断是否有端口被占用
        /// </summary>
        /// <param name="result">netstat -nao获取的结果</param>
        /// <param name="port">判断端口</param>
        /// <returns></returns>
		private static bool CheckPort(string result,string port)
		{
			string[] str_array = result.Split(new string[] {"\r\n"},StringSplitOptions.RemoveEmptyEntries);
			string[] dest_array;
			for(int i = 0;i<str_array.Length;i++)
			{
				// && binds tighter than ||, so a line counts when it contains a colon and either
				// LISTENING or ESTABLISHED.
				if ((str_array[i].IndexOf(":") > 0)&&(str_array[i].IndexOf("LISTENING") > 0)||(str_array[i].IndexOf(":") > 0)&&(str_array[i].IndexOf("ESTABLISHED") > 0))
				{
					dest_array = str_array[i].Split(new string[] {" "},StringSplitOptions.RemoveEmptyEntries);
					if (dest_array.Length > 1)
					{
						if (dest_array[1].Split(':')[1] == port)
						{
							return false;
						}
					}
				}
			}
			return true;
		}

        /// <summary>
        /// 校正文件路劲
        /// </summary>
        /// <param name="path">路劲</param>
        /// <returns></returns>
        public static bool CheckFilePath(string path)
        {
            // DriveType 3 selects local fixed disks, whose Name values have the form "C:".
            ManagementObjectSearcher objectSearcher = new ManagementObjectSearcher("SELECT * From Win32_LogicalDisk ");
            ManagementObjectCollection collection = objectSearcher.Get();
            ArrayList AL = new ArrayList();
            foreach (ManagementObject mo in collection)
            {
                if (int.Parse(mo["DriveType"].ToString()) == 3)
                {
                    AL.Add(mo["Name"]);
                }
            }
            // An empty disk list makes AL[0] throw, and nothing in this method catches it.
            string a = AL[0].ToString().ToLower().Substring(0, 1);
            string b = AL[AL.Count - 1].ToString().ToLower().Substring(0, 1);
            string c = AL[0].ToString().Substring(0, 1);
            string d = AL[AL.Count - 1].ToString().Substring(0, 1);
            string s = @"^([c-zC-Z]\:|\\)\\([^\\]+\\)*[^\/:*?<>|]";
            // With disks C:, D: and E: this yields "c-eC-E", turning the pattern's class into
            // [c-eC-E]; the range runs from the first to the last disk returned, so letters
            // between them match even when they are not fixed disks.
            string s1 = a + "-" + b + c + "-" + d;
            s = s.Replace("c-zC-Z", s1);
            bool se = Regex.IsMatch(path, s);
            return se;
        }
	}
}
