/*
 * Moves file contents between disk and strings, either as Base64 text for raw bytes or as decoded
 * text under an encoding chosen by name. Text reads and writes both resolve that name through one
 * shared lookup, so they accept the same six names.
 */
using System;
using System.IO;
using System.Text;

namespace IBM.RPA.MetaBot.File
{
    public class FileHelper
    {
        /// <summary>
        /// Matches the name case-insensitively against six fixed spellings, e.g. "utf-8" yields
        /// UTF8; any other name leaves the result null, which is passed unchanged to the file call.
        /// </summary>
        private static Encoding GetEncoding(string encoding)
        {
            Encoding e = null;

            if(encoding.Equals("ASCII", StringComparison.InvariantCultureIgnoreCase))
            {
                e = Encoding.ASCII;
            }
            else if (encoding.Equals("BigEndianUnicode", StringComparison.InvariantCultureIgnoreCase))
            {
                e = Encoding.BigEndianUnicode;
            }
            else if (encoding.Equals("UTF-7", StringComparison.InvariantCultureIgnoreCase))
            {
                e = Encoding.UTF7;
            }
            else if (encoding.Equals("UTF-8", StringComparison.InvariantCultureIgnoreCase))
            {
                e = Encoding.UTF8;
            }
            else if (encoding.Equals("UTF-32", StringComparison.InvariantCultureIgnoreCase))
            {
                e = Encoding.UTF32;
            }
            else if (encoding.Equals("Unicode", StringComparison.InvariantCultureIgnoreCase))
            {
                e = Encoding.Unicode;
            }

            return e;
        }

        public static string GetFileContentAsBase64String(string filePath)
        {
            return Convert.ToBase64String(System.IO.File.ReadAllBytes(filePath));
        }

        public static string GetFileContentAsString(string filePath, string encoding)
        {
            return System.IO.File.ReadAllText(filePath, GetEncoding(encoding));
        }

        public static string WriteBase64StringToTemporaryFile(string base64Content, string fileExtension)
        {
            byte[] fileContent = Convert.FromBase64String(base64Content);
            // Builds a unique name from a fresh GUID under the system temp folder, e.g. extension
            // "pdf" gives "<temp><guid>.pdf"; the caller gets the path, and nothing here deletes
            // the file.
            string filePath = Path.GetTempPath() + Guid.NewGuid().ToString() + "." + fileExtension;
            System.IO.File.WriteAllBytes(filePath, fileContent);
            return filePath;
        }

        public static void WriteStringToFile(string content, string filePath, string encoding)
        {
            System.IO.File.WriteAllText(filePath, content, GetEncoding(encoding));
        }
    }
}
