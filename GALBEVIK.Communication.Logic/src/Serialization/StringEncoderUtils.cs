using System;
using System.Linq;
using System.Text;

namespace GALBEVIK.Communication.Logic.Serialization
{
    /// <summary>
    /// The compact text form of the status objects (EncodeToString / DecodeFromString): fields
    /// joined by a separator, nested groups by another one.
    /// </summary>
    public static class StringEncoderUtils
    {
        /// <summary>
        /// Joins the fields with the separator; a null field is written empty.
        /// </summary>
        public static string EncodeToString(string[] fields, string separator)
        {
            return string.Join(separator, fields.Select(f => f ?? string.Empty));
        }

        /// <summary>
        /// Splits what EncodeToString joined, keeping the empty fields.
        /// </summary>
        public static string[] DecodeFromString(string str, string separator)
        {
            return (str ?? string.Empty).Split(new[] { separator }, StringSplitOptions.None);
        }

        /// <summary>
        /// Base64 of the objects' encoded strings, one line each (a missing object gives an empty
        /// line), as shown in the status QR code. Returns null when there is nothing to encode.
        /// </summary>
        public static string EncodeToBase64(params object[] encoders)
        {
            if (encoders == null || encoders.All(e => e == null))
                return null;
            string text = string.Join("\n", encoders.Select(e => (e as IStringEncoder)?.EncodeToString() ?? string.Empty));
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }
    }
}
