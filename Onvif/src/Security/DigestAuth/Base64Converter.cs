/*
 * Converts between Base64 text and strings using ASCII, so any non-ASCII character becomes '?' on
 * either side. Null passes through as null, and malformed Base64 makes Decode throw a
 * FormatException.
 */
using System;
using System.Text;

namespace Onvif.Security.DigestAuth
{
    internal class Base64Converter
    {
        public virtual string Decode(string base64EncodedString)
        {
            if (base64EncodedString != null)
            {
                byte[] decodedBytes = Convert.FromBase64String(base64EncodedString);
                return System.Text.Encoding.ASCII.GetString(decodedBytes);
            }

            return null;
        }

        public virtual string Encode(string stringToBase64Encode)
        {
            if (stringToBase64Encode != null)
            {
                return Convert.ToBase64String(Encoding.ASCII.GetBytes(stringToBase64Encode));
            }

            return null;
        }
    }
}
