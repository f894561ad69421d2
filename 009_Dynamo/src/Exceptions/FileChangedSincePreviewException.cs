using System;
using System.Security.Cryptography;
using System.Text;

namespace Dynamo.Exceptions
{
    /// <summary>
    /// Raised when a file changed between its trust preview and the decision taken on it.
    /// </summary>
    public class FileChangedSincePreviewException : Exception
    {
        /// <summary>
        /// The hash of the file's contents as read: the SHA-256 of their UTF-8 bytes, in hexadecimal. Two reads of
        /// the file give the same hash only when its contents are the same.
        /// </summary>
        public static string ComputeContentHash(string contents)
        {
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(contents));
                var text = new StringBuilder(hash.Length * 2);
                foreach (var b in hash)
                {
                    text.Append(b.ToString("x2"));
                }
                return text.ToString();
            }
        }
    }
}
