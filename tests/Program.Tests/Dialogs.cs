using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Program.Tests
{
    // Helpers of the Windows Forms tests: a farm file for the SharePoint stand-in, the private
    // controls of a form, and the modal message boxes a click shows.
    static class Dialogs
    {
        public static string TempFile(string prefix, string xml)
        {
            string path = Path.Combine(Path.GetTempPath(), prefix + "-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, xml);
            return path;
        }

        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // Runs the action and closes each message box it shows; returns their texts joined by '|'.
        public static string Answer(Action action)
        {
            List<string> shown = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        shown.Add(text == null ? "?" : (string)text.GetValue(f));
                        f.Close();
                    }
                }
            };
            timer.Start();
            action();
            timer.Stop();
            return string.Join("|", shown);
        }
    }
}
