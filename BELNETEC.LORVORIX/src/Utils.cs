using System;
using System.Drawing;
using BELNETEC.LORVORIX.Properties;
using System.Globalization;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing.Imaging;
using GALBEVIK.LORVORIX.Protocol.Utilities;

namespace BELNETEC.LORVORIX
{
    public class Utils
    {
        #region Optional Numeric Fields

            /// <summary>
            /// Optional int fields, such as offsets, where zero means NOT USED.
            /// </summary>
            public static String OptionalIntFieldToString(int value)
            {
                // Zero and negative values both show as an empty field. Reading that field back
                // yields 0.
                return ( value > 0 ? value.ToString() : String.Empty );
            }

            /// <summary>
            /// Optional int fields, such as offsets, where zero means NOT USED.
            /// </summary>
            public static void OptionalIntFieldWrite(TextBox textBox, int value)
            {
                textBox.Text = OptionalIntFieldToString(value);
            }

            /// <summary>
            /// Optional int fields are fields that may or may not have a friendly numeric value editable by
            /// the user. For instance, a timeout of 0 usually means NO TIMEOUT. To allow better presentation 
            /// of these parameters the value 0 is shown as an empty field and the user can leave it empty to
            /// mean that the Not Used funtionality should be used.
            /// </summary>
            public static bool OptionalIntFieldValidate(string text)
            {
                text = text.Trim();
                if (text == String.Empty)
                    return true;
                // Unparsable or overflowing text leaves -1, so the method returns false. Zero and
                // empty text are both accepted here.
                int value = -1;
                try { value = Convert.ToInt32(text); } catch { }
                return (value >= 0);
            }

            /// <summary>
            /// Optional int fields, such as offsets, where zero means NOT USED.
            /// </summary>
            public static bool OptionalIntFieldValidate(TextBox textBox, String parameterName, int maxBits)
            {
                return OptionalIntFieldValidate(textBox.Text, parameterName, maxBits);
            }

            /// <summary>
            /// Optional int fields, such as offsets, where zero means NOT USED.
            /// </summary>
            public static bool OptionalIntFieldValidate(String text, String parameterName, int maxBits)
            {
                return OptionalIntFieldValidate(text, parameterName, maxBits, 1);
            }

            /// <summary>
            /// Optional int fields, such as offsets, where zero means NOT USED.
            /// </summary>
            public static bool OptionalIntFieldValidate(TextBox textBox, String parameterName, int maxBits, int gainFactor)
            {
                return OptionalIntFieldValidate(textBox.Text, parameterName, maxBits, gainFactor);
            }

            /// <summary>
            /// Optional int fields, such as offsets, where zero means NOT USED.
            /// </summary>
            public static bool OptionalIntFieldValidate(string text, String parameterName, int maxBits, int gainFactor)
            {
                if (!OptionalIntFieldValidate(text))
                {
                    MessageBox.Show(String.Format(Resources.InvalidParam, parameterName),
                        Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // The earlier check ensures text parses, so the read cannot throw. Empty text
                // reads as 0 and always passes this limit.
                if( OptionalIntFieldRead( text ) > Converter.MaxValueWithGainFactor(maxBits, gainFactor) )
                {
                    MessageBox.Show(String.Format(Resources.ValueBetween0AndX, parameterName, Converter.MaxValueWithGainFactor(maxBits, gainFactor)),
                        Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Optional int fields, such as offsets, where zero means NOT USED.
            /// </summary>
            public static int OptionalIntFieldRead(TextBox textBox)
            {
                return OptionalIntFieldRead(textBox.Text);
            }

            /// <summary>
            /// Optional int fields, such as offsets, where zero means NOT USED.
            /// </summary>
            public static int OptionalIntFieldRead(string text)
            {
                text = text.Trim();
                // Empty or blank text means NOT USED and maps to 0. Any other text that does not
                // parse throws, so callers should validate first.
                return (text == String.Empty) ? 0 : Convert.ToInt32(text);
            }

        #endregion
        #region String Fields

            /// <summary>
            /// Validate if a string value is not OVER the maximal length allowed, understanding the maximal
            /// length using the bits limitation. It doesn't validate correctness of the string, if the string
            /// is valid or not for some specific parameter!
            /// </summary>
            /// <param name="text">The value to be validade, usually <code>textBox.Text</code>.</param>
            /// <param name="parameterName">A friendly parameter name to be shown int he error message (just the name, without the colon and exclamation marks!).</param>
            /// <param name="maxStrLenBits">The maximal lenght of the string, in bits. e.g. 4 bits means up to 16 chars!</param>
            public static bool StringFieldValidate(string text, String parameterName, int maxStrLenBits)
            {
                // The bit count sets the maximum length as 2^maxStrLenBits. For example, 4 bits
                // allows 16 characters, and 0 bits allows 1.
                return StringFieldLengthValidate(text, parameterName, (int)Math.Pow(2, maxStrLenBits));
            }

            /// <summary>
            /// Validate if a string value is not OVER the maximal length allowed. It doesn't validate 
            /// correctness of the string, if the string is valid or not for some specific parameter!
            /// </summary>
            /// <param name="text">The value to be validade, usually <code>textBox.Text</code>.</param>
            /// <param name="parameterName">A friendly parameter name to be shown int he error message (just the name, without the colon and exclamation marks!).</param>
            /// <param name="maxLen">The maximal lenght of the string: e.g. 16 means up to 16 chars!</param>
            public static bool StringFieldLengthValidate(string text, String parameterName, int maxLen)
            {
                // A required string field must not be null or empty. Whitespace-only text is not
                // trimmed and passes this check.
                if (string.IsNullOrEmpty(text))
                {
                    MessageBox.Show(String.Format(Resources.MustFillField, parameterName), Resources.AppName, 
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return false;
                }
                if (text.Length > maxLen)
                {
                    MessageBox.Show(String.Format(Resources.FieldCouldNotHaveMoreThatNChar, parameterName, maxLen), Resources.AppName,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Validate if an OPTIONAL string value is not OVER the maximal length allowed, understanding the maximal
            /// length using the bits limitation. It doesn't validate correctness of the string, if the string
            /// is valid or not for some specific parameter!
            /// </summary>
            /// <param name="text">The value to be validade, usually <code>textBox.Text</code>.</param>
            /// <param name="parameterName">A friendly parameter name to be shown int he error message (just the name, without the colon and exclamation marks!).</param>
            /// <param name="maxStrLenBits">The maximal lenght of the string, in bits. e.g. 4 bits means up to 16 chars!</param>
            public static bool OptionalStringFieldValidate(string text, String parameterName, int maxStrLenBits)
            {
                // An optional string field accepts null or empty text without any message. Only
                // the length limit applies otherwise.
                if (string.IsNullOrEmpty(text))
                    return true;
                int maxLen = (int)Math.Pow(2, maxStrLenBits);
                if (text.Length > maxLen)
                {
                    MessageBox.Show(String.Format(Resources.FieldCouldNotHaveMoreThatNChar, parameterName, maxLen), Resources.AppName,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return false;
                }
                return true;
            }

        #endregion
        #region Int 

            /// <summary>
            /// Validate <see cref="IntFieldValidate"/>.
            /// </summary>
            public static bool IntFieldValidate(TextBox textBox)
            {
                // Writes the trimmed text back into the box, so the user sees the value as it will
                // be read.
                textBox.Text = textBox.Text.Trim();
                return IntFieldValidate(textBox.Text);
            }

            /// <summary>
            /// Validate <see cref="IntFieldValidate"/>.
            /// </summary>
            public static bool IntFieldValidate(TextBox textBox, String parameterName, Int32 maxBits)
            {
                return IntFieldValidate(textBox.Text, parameterName, maxBits);
            }

            /// <summary>
            /// Validate <see cref="IntFieldValidate"/>.
            /// </summary>
            public static Int32 IntFieldRead(TextBox textBox)
            {
                // Convert.ToInt32 tolerates surrounding whitespace but throws on other invalid
                // text. Call IntFieldValidate first.
                return Convert.ToInt32(textBox.Text);
            }

            /// <summary>
            /// Validate <see cref="IntFieldValidate"/>.
            /// </summary>
            public static bool IntFieldValidate(string text, String parameterName, Int32 maxBits)
            {
                if (!IntFieldValidate(text))
                {
                    MessageBox.Show(String.Format(Resources.InvalidParam, parameterName),
                        Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // The parse check runs first so that IntFieldRead cannot throw. The range check
                // then applies the maxBits limit.
                return IntFieldValidate(IntFieldRead(text), parameterName, maxBits);
            }

            /// <summary>
            /// Validate <see cref="IntFieldValidate"/>.
            /// </summary>
            public static Int32 IntFieldRead(string text)
            {
                return Convert.ToInt32(text);
            }

            /// <summary>
            /// Default validate to ensure that a string looks like an int value.
            /// </summary>
            /// <param name="text"></param>
            /// <returns></returns>
            public static bool IntFieldValidate(string text)
            {
                text = text.Trim();
                if (text == string.Empty)
                    return false;
                int value;
                bool retVal = int.TryParse(text, out value);
                // Unlike optional fields, zero and negative values are rejected here. Required int
                // fields must be at least 1.
                return (retVal && value > 0);
            }

        #endregion
        #region Float

            /// <summary>
            /// Default validate to ensure that a string looks like an float value and is bigger than 0.
            /// </summary>
            /// <param name="text"></param>
            /// <returns></returns>
            public static bool FloatFieldValidate(string text)
            {
                text = text.Trim();
                if (text == string.Empty)
                    return false;
                float value = -1;
                try { value = Utils.ConvertToSingle(text); }
                catch { }
                // Unparsable text leaves -1, and zero is also rejected, so only values greater
                // than 0 pass.
                return (value > 0);
            }
            
            /// <summary>
            /// Validade float value field.
            /// </summary>
            /// <param name="textBox"></param>
            /// <param name="parameterName"></param>
            /// <param name="maxBits"></param>
            /// <param name="decimalPlaces"></param>
            /// <returns></returns>
            public static bool FloatFieldValidate(TextBox textBox, String parameterName, int maxBits, int decimalPlaces)
            {
                return FloatFieldValidate(textBox.Text, parameterName, maxBits, decimalPlaces);
            }

            /// <summary>
            /// Default validate to ensure that a string looks like an float value.
            /// </summary>
            /// <param name="text"></param>
            /// <param name="parameterName"></param>
            /// <param name="maxBits"></param>
            /// <param name="decimalPlaces"></param>
            /// <returns></returns>
            public static bool FloatFieldValidate(string text, String parameterName, int maxBits, int decimalPlaces)
            {
                if (!FloatFieldValidate(text))
                {
                    MessageBox.Show(String.Format(Resources.InvalidParam, parameterName),
                        Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                if (FloatFieldRead(text) < 0)
                {
                    MessageBox.Show(String.Format(Resources.ValueCannotBeNegative, parameterName),
                        Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // The value is read again only after parsing has been proven to succeed.
                return FloatFieldValidate(FloatFieldRead(text), parameterName, maxBits, decimalPlaces);
            }

            /// <summary>
            /// Validade float value field.
            /// </summary>
            /// <param name="value"></param>
            /// <param name="parameterName"></param>
            /// <param name="maxBits"></param>
            /// <param name="decimalPlaces"></param>
            /// <returns></returns>
            public static bool FloatFieldValidate(float value, String parameterName, int maxBits, int decimalPlaces)
            {
                // Converter.MaxValueFloat sets the upper bound from the bit width and the number
                // of decimal places.
                if (value > Converter.MaxValueFloat(maxBits, decimalPlaces))
                {
                    MessageBox.Show(String.Format(Resources.ValueSmallerThatX, parameterName, Converter.MaxValueFloat(maxBits, decimalPlaces)),
                        Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                return true;
            }

            public static float FloatFieldRead(TextBox textBox)
            {
                return FloatFieldRead(textBox.Text);
            }

            public static float FloatFieldRead(string text)
            {
                return Utils.ConvertToSingle(text);
            }

            public static bool IntFieldValidate(int value, String parameterName, int maxBits)
            {
                return IntFieldValidate(value, parameterName, maxBits, 1);
            }

            public static bool IntFieldValidate(int value, String parameterName, int maxBits, int gainFactor)
            {
                if (value < 0)
                {
                    MessageBox.Show(String.Format(Resources.ValueCannotBeNegative, parameterName),
                        Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // With gainFactor 1, this is the plain limit for maxBits. Larger gain factors
                // change the bound through Converter.MaxValueWithGainFactor.
                if (value > Converter.MaxValueWithGainFactor(maxBits, gainFactor))
                {
                    MessageBox.Show(String.Format(Resources.ValueSmallerThatX, parameterName, Converter.MaxValueWithGainFactor(maxBits, gainFactor)),
                        Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                return true;
            }

            public static float ConvertToSingle(string text)
            {
                // Both '.' and ',' are turned into the current culture's decimal separator, so
                // users can type either one. As a result, a grouping separator such as the comma
                // in "1,000" is read as a decimal point, giving 1.
                return Convert.ToSingle( text.Replace( ".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).
                    Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
            }

            public static double ConvertToDouble(string text)
            {
                // Uses the same rule as ConvertToSingle: either '.' or ',' is read as the decimal
                // separator.
                text = text.Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                return Convert.ToDouble(text.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
            }
        #endregion
        #region Others

            public static bool IsInDesingMode(Control ctrl)
            {
                // Walks up the parent chain, so a control created by a designer-hosted form is
                // treated as in design mode even when its own Site is null.
                while (ctrl != null)
                {
                    if (ctrl.Site != null && ctrl.Site.DesignMode) return true;
                    ctrl = ctrl.Parent;
                }
                return false;
            }

            /// <summary>
            /// Get a transparent color matrix, so images (or other element)
            /// can be drawn with some transparent effect. For drawing, the gpx.DrawImage(
            /// image, (x, y, width, height),(0, 0,width, height), GraphicsUnit.Pixel, transparentMatrix);
            /// </summary>
            /// <param name="transparencyPercent">The alpha factor, in percent.</param>
            public static ColorMatrix GetTransparentColorMatrix(float transparencyPercent)
            {
                // Only the alpha diagonal entry is scaled, and RGB pass through unchanged. For
                // example, 50 gives an alpha factor of 0.5 and 100 leaves alpha as is.
                float[][] matrixItems ={
                    new float[] {1, 0, 0, 0, 0},
                    new float[] {0, 1, 0, 0, 0},
                    new float[] {0, 0, 1, 0, 0},
                    new float[] {0, 0, 0, transparencyPercent/100, 0},
                    new float[] {0, 0, 0, 0, 1}
                };
                ColorMatrix colorMatrix = new ColorMatrix(matrixItems);
                return colorMatrix;
            }

            /// <summary>
            /// Get a transparent <see cref="ColorMatrix"/> implemented using <see cref="ImageAttributes"/>.
            /// For drawing, the gpx.DrawImage(image, (x, y, width, height),(0, 0,width, height), 
            /// GraphicsUnit.Pixel, transparentMatrix);
            /// </summary>
            /// <param name="transparencyPercent">The alpha factor, in percent.</param>
            public static ImageAttributes GetTransparentImageAttributes(float transparencyPercent)
            {
                ImageAttributes ia = new ImageAttributes();
                // The matrix is applied only to bitmaps drawn with these attributes.
                ia.SetColorMatrix(GetTransparentColorMatrix(transparencyPercent), ColorMatrixFlag.Default,
                    ColorAdjustType.Bitmap);
                return ia;
            }

            /// <summary>
            /// Returns a <see cref="Color"/> instance taking into account that transmitted Colors are in 
            /// the format BGR (C.ColorToRgb()) (delphi), but C# colors are in format RGB, so this method 
            /// does the conversion to C#'s RGB format.
            /// </summary>
            /// <param name="p"> on format 0xBBGGRR</param>
            /// <returns>Return a C# Color</returns>
            public static Color ColorFromRgb(int p)
            {
                // The lowest byte of p ends up as the red component of the returned Color and the
                // highest byte as blue. For example, 0x112233 gives R=0x33, G=0x22, B=0x11.
                int r = p >> 16 & 0x000000FF;
                int g = p >> 8 & 0x000000FF;
                int b = p & 0x000000FF;
                // Alpha is always 255, so the returned color is fully opaque.
                return Color.FromArgb(255, b, g, r);
            }

            /// <summary>
            /// Reads an unsigned field of length bits starting at bitIndex, counting bits from the
            /// most significant bit of buffer[0]. For example, with buffer {0xAB, 0xCD}, bitIndex 4
            /// and length 8, the result is 0xBC.
            /// </summary>
            public static UInt32 GetInteger( Byte[] buffer, int bitIndex, int length) 
            {
                UInt32 result;

                // index1 and index2 are the first and last bytes that the field touches. For
                // bitIndex 4 and length 8, they are bytes 0 and 1.
                int index1 = bitIndex / 8;
                int index2 = (bitIndex + length - 1) / 8;
                int bitsToDrop = bitIndex - (index1 * 8);
                // The Byte cast discards bits shifted past bit 7. Shifting back then leaves only
                // the field's bits in the first byte. For 0xAB with 4 leading bits, this gives
                // 0x0B.
                result = (UInt32)((Byte)(buffer[index1] << bitsToDrop) >> bitsToDrop);

                // Bytes strictly between the first and last byte are appended whole, 8 bits at a
                // time.
                for (int i = (index1 + 1); i <= (index2 - 1); i++)
                {
                    result <<= 8;
                    result += buffer[i];
                }
                // bitsToDrop is now the number of trailing bits in the last byte that belong to
                // whatever follows the field.
                bitsToDrop = ((index2 + 1) * 8) - (bitIndex + length);
                // When the field lies inside one byte, result already holds that byte with its
                // leading bits cleared. Only the trailing bits are dropped. For example, 0xAB with
                // bitIndex 2 and length 3 gives 0x2B >> 3 = 5.
                if (index1 == index2)
                {
                    result = (UInt32)(((Byte)result) >> bitsToDrop);
                }
                else
                {
                    // Makes room for the 8 - bitsToDrop field bits taken from the top of the last
                    // byte.
                    result <<= (8 - (bitsToDrop));
                    result += (Byte)(buffer[index2] >> bitsToDrop);
                }

                return result;
            }

            /// <summary>
            /// The notation for Latitude for typical human readesable form is: [N|S]x x'x, where x x is a number to mean the degrees
            /// and the following x'x is a floating number, with up to 4 decimal digits of precision, in minutes. You can get 
            /// more information about this at: http://en.wikipedia.org/wiki/Geographic_coordinate_system.
            /// Sample string : S30 31.3792
            /// </summary>
            /// <returns>Converted degrees measure in double.</returns>
            public static double StringToLatitude(String degreesString)
            {
                Regex latitudeSouth = new Regex("(?<cardinal>[sS])");
                // The cardinal letter must come first. The degrees are followed by °, º or at
                // least one space, then the minutes with an optional decimal part and an optional
                // apostrophe.
                Regex latitudeExpresion = new Regex(@"(?<cardinal>[nNsS])[ ]*(?<degrees>\d+)([ ]*°[ ]*|[ ]*º[ ]*|[ ]+)((?<minutes>\d+([.]\d+)?)'?)");

                degreesString = degreesString.Trim();
                // Accepts a decimal comma in the minutes. After this, the text is parsed with
                // en-US rules, so the result does not depend on the user's culture.
                degreesString = degreesString.Replace(",", ".");
                Match m = latitudeExpresion.Match(degreesString);
                if (m.Success)
                {
                    // Match can succeed on a substring. Requiring the match to span the whole
                    // trimmed text rejects leading or trailing extra characters.
                    if (m.Index == 0 && m.Length == degreesString.Length)
                    {
                        int degrees = Convert.ToInt32(m.Groups["degrees"].Value, new CultureInfo("en-US"));
                        double minutes = Convert.ToDouble(m.Groups["minutes"].Success ? m.Groups["minutes"].Value : "0", new CultureInfo("en-US"));
                        if (degrees < 0 || degrees > 90)
                        {
                            throw new InvalidCastException("Invalid Latitude: Degrees out of range ('" + degrees.ToString() + "')");
                        }
                        if (minutes < 0 || minutes > 60)
                        {
                            throw new InvalidCastException("Invalid Latitude: Minutes out of range ('" + minutes.ToString() + "')");
                        }
                        // The only s or S that a fully matched string can hold is the leading
                        // cardinal letter, so this detects southern latitudes.
                        m = latitudeSouth.Match(degreesString);
                        if (m.Success)
                        {
                            // Both parts are negated so the minutes fraction keeps the same sign
                            // as the degrees. For example, "S30 31.3792" gives -30 - 31.3792/60 ≈
                            // -30.52299.
                            degrees = -degrees;
                            minutes = -minutes;
                        }
                        return Convert.ToDouble(degrees + (minutes / 60));
                    }
                    else
                    {
                        throw new InvalidCastException("Invalid Latitude: Not in correct format. ('" + degreesString + "')");
                    }
                }
                throw new InvalidCastException("Invalid Latitude: Not in correct format. ('" + degreesString + "')");
            }

            /// <summary>
            /// The notation for Longitude for typical human readesable form is: [E|W]x xx'xxxx, where x xx is a number to mean the degrees
            /// and the following x'x is a floating number, with up to 4 decimal digits of precision, in minutes. You can get 
            /// more information about this at: http://en.wikipedia.org/wiki/Geographic_coordinate_system.
            /// Sample string: W50 50.3078
            /// </summary>
            /// <returns>Converted degrees measure in double.</returns>
            public static double StringToLongitude(String degreesString)
            {
                Regex WOccidental = new Regex("(?<cardinal>[wW])");
                // Same layout as latitude, with W or E as the cardinal letter and degrees allowed
                // up to 180.
                Regex longitudeExpresion = new Regex(@"(?<cardinal>[wWeE])[ ]*(?<degrees>\d+)([ ]*°[ ]*|[ ]*º[ ]*|[ ]+)((?<minutes>\d+([.]\d+)?)'?)");

                degreesString = degreesString.Trim();
                // Accepts a decimal comma. Parsing below uses en-US rules, so a dot is expected
                // after this replacement.
                degreesString = degreesString.Replace(",", ".");
                Match m = longitudeExpresion.Match(degreesString);
                if (m.Success)
                {
                    if (m.Index == 0 && m.Length == degreesString.Length)
                    {
                        int degrees = Convert.ToInt32(m.Groups["degrees"].Value, new CultureInfo("en-US"));
                        double minutes = Convert.ToDouble(m.Groups["minutes"].Success ? m.Groups["minutes"].Value : "0", new CultureInfo("en-US"));
                        if (degrees < 0 || degrees > 180)
                        {
                            throw new InvalidCastException("Invalid Longitude: Degrees out of range ('" + degrees.ToString() + "')");
                        }
                        if (minutes < 0 || minutes > 60)
                        {
                            throw new InvalidCastException("Invalid Longitude: Minutes out of range ('" + minutes.ToString() + "')");
                        }
                        // Western longitudes are negative. For example, "W50 50.3078" gives about
                        // -50.83846.
                        m = WOccidental.Match(degreesString);
                        if (m.Success)
                        {
                            degrees = -degrees;
                            minutes = -minutes;
                        }
                        return Convert.ToDouble(degrees + (minutes / 60));
                    }
                    else
                    {
                        throw new InvalidCastException("Invalid Longitude: Not in correct format. ('" + degreesString + "')");
                    }
                }
                throw new InvalidCastException("Invalid Longitude: Not in correct format. ('" + degreesString + "')");
            }

            /// <summary>
            /// Convert a latitude degree to it's host readable string format, showing the minutes
            /// with four decimal places.
            /// </summary>
            public static string LatitudeToStringCompact(double degreesDouble)
            {
                // The sign is carried only by the trailing N or S. Degrees and minutes are
                // formatted from the absolute value. For example, -30.52298 gives "30º31.3788'S".
                double aux = Math.Abs(degreesDouble);
                int degrees = (int)(aux);
                aux = 60 * (aux - degrees);
                double minutes = aux;
                // The cardinal letter is written last here, while StringToLatitude expects it
                // first. The minutes use the current culture's decimal separator.
                return (degrees < 10 ? "0" : "") + degrees.ToString() + "º" + (minutes < 10 ? "0" : "") + minutes.ToString("F4") + "'" + (degreesDouble < 0 ? "S" : "N");
            }

            /// <summary>
            /// Convert a longitude degree to it's host readable string format, showing the minutes
            /// with four decimal places.
            /// </summary>
            public static string LongitudeToStringCompact(double degreesDouble)
            {
                // The sign is carried only by the trailing E or W. For example, -50.83846 gives
                // "50º50.3076'W".
                double aux = Math.Abs(degreesDouble);
                int degrees = (int)(aux);
                aux = 60 * (aux - degrees);
                double minutes = aux;
                return (degrees < 10 ? "0" : "") + degrees.ToString() + "º" + (minutes < 10 ? "0" : "") + minutes.ToString("F4") + "'" + (degreesDouble < 0 ? "W" : "E");
            }

        #endregion Others
    }
}
