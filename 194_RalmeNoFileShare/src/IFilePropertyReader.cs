/*
 * Contract for opening a file, reading standard or custom properties by field name, and closing it
 * with or without saving.
 */
using System.Runtime.CompilerServices;
using Ralmeno.Common;

namespace RalmeNo.FileShare
{
    public interface IFilePropertyReader
    {
        string GetFileProperty(string fieldName);
        void openFile();
        void closeFile(bool saveChange);
        string GetCustomerFileProperty(string fieldName);
    }
}
