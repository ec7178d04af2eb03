/*
 * Converts device values such as temperatures, gains, scaled numbers, flags and enums to
 * big-endian byte arrays and back, and converts bytes to and from hex strings. Most encoders scale
 * the value, round it to an int and pass it to Int16ToBytes, which yields exactly two bytes. The
 * matching decoders read through BytesToInt and divide by the same scale, so an encoder and its
 * decoder must use the same multiplier.
 */
using System;
using System.Globalization;
using System.Linq;

using System.Text;

namespace PyrometerCommunication {
	public class ByteUtil {

		/// <summary>
		/// Gain is stored as a fraction of 32768: bytes 0x40 0x00 give 16384 / 32768 = 0.5, and a
		/// gain of 2.0 or more cannot be encoded.
		/// </summary>
		public static double BytesToGain (byte[] bytes) {
			return BytesToInt (bytes) / 32768.0;
		}

		public static byte[] GainToBytes (double gain) {
			return Int16ToBytes (Convert.ToInt32 (gain * 32768.0));
		}

		/// <summary>
		/// Any value other than 0 or 1, and an array of more than four bytes, throws
		/// ArgumentException.
		/// </summary>
		public static bool BytesToBool (byte[] bytes) {
			int converted = ByteUtil.BytesToInt (bytes);
			if (converted == 0) return false;
			if (converted == 1) return true;
			throw new ArgumentException ();
		}

		/// <summary>
		/// The two bytes hold tenths of a degree plus 1000: 0x04 0xE2 is 1250, and (1250 - 1000) /
		/// 10 = 25.0.
		/// </summary>
		public static double BytesToTemperature (byte[] bytes) {
			if (bytes.Length != 2)
				throw new ArgumentException ("expected bytes.length 2 but was " + bytes.Length);
			return (bytes [0] * 256 + bytes [1] - 1000) / 10.0;
		}

		/// <summary>
		/// Reads the same encoding as the two-byte overload, starting at position, so one reply
		/// buffer can hold several temperatures.
		/// </summary>
		public static double BytesToTemperature (byte[] bytes, int position) {
			if (bytes.Length < position + 2)
				throw new ArgumentException ();
			return (bytes [position] * 256 + bytes [position + 1] - 1000) / 10.0;
		}

		public static T BytesToEnum<T> (byte[] bytes) {
			return EnumUtil.Get<T> (ByteUtil.BytesToInt (bytes));
		}

		/// <summary>
		/// One to three bytes are read as an unsigned big-endian number; four bytes are read as a
		/// signed Int32.
		/// </summary>
		public static int BytesToInt (byte[] bytes) {
			if (bytes.Length == 0)
				throw new ArgumentException ();
			if (bytes.Length == 1)
				return bytes [0];
			if (bytes.Length == 2)
				return bytes [0] * 256 + bytes [1];
			if (bytes.Length == 3)
				return bytes [0] * 256 * 256 + bytes [1] * 256 + bytes [2];
			if (bytes.Length == 4) {
				// The reversal is done on a copy, so the caller's array is not changed.
				if (BitConverter.IsLittleEndian) {
					byte[] reversed = new byte[bytes.Length];
					Array.Copy (bytes, reversed, bytes.Length);
					Array.Reverse (reversed);
					return BitConverter.ToInt32 (reversed, 0);
				} else {
					return BitConverter.ToInt32 (bytes, 0);
				}
			}
			throw new ArgumentException ("Excepted bytes.Length to be at most 4 but was " + bytes.Length);
		}

		/// <summary>
		/// The inverse of BytesToTemperature: 25.0 becomes 250 + 1000 = 1250, which is sent as 0x04
		/// 0xE2. Int16ToBytes rejects anything outside 0 to 65535, so only -100.0 to 6453.5 can be
		/// encoded.
		/// </summary>
		public static byte[] TemperatureToBytes (double temperature) {
			return Int16ToBytes (Convert.ToInt32 (((temperature) * 10.0) + 1000.0));
		}

		//get a two Byte (UInt16)
		private static byte[] CutTheFirstTwoBytes (byte[] bytes) {
			// The two high bytes must be zero, so negative or too-large ints throw
			// ArgumentException instead of being truncated.
			if (
			    bytes.Length < 2
			    || bytes [0] != 0
			    || bytes [1] != 0
			) {throw new ArgumentException ();}
			byte[] result = new byte[bytes.Length - 2];
			Array.Copy (bytes, 2, result, 0, bytes.Length - 2);
			return result;
		}

		public static byte[] DecimalToBytes (decimal d, int multiplier) {
			// Convert.ToInt32 rounds to the nearest integer, with ties going to the even one.
			var b = ByteUtil.Int16ToBytes (Convert.ToInt32 (d * multiplier));
			return b;
		}

		public static byte[] DecimalToBytes (decimal d) { return DecimalToBytes (d, 1000); }

		/// <summary>
		/// Converts a double to bytes by multiplying by a mulitplier
		/// and cropping the remaining decimals
		/// 
		/// 0.412 with multiplier 1000 is converted to 412
		/// </summary>
		/// <returns>The bytes.</returns>
		/// <param name="d">double number to conver</param>
		/// <param name="multiplier">a number that the double gets multiplied with before cropping</param>
		public static byte[] DoubleToBytes (double d, int multiplier) {
			// Convert.ToInt32 rounds to the nearest integer, with ties going to the even one, so
			// 0.4125 with multiplier 1000 gives 412.
			var converted = Convert.ToInt32 (d * multiplier);
			return Int16ToBytes (converted);
		}

		public static byte[] DoubleToBytes (double d) { return DoubleToBytes (d, 1000); }

		public static byte[] Double10ToBytes (double d) { return DoubleToBytes (d, 10); }

		public static byte[] Double10000ToBytes (double d) { return DoubleToBytes (d, 10000); }

		/// <summary>
		/// The division by the multiplier reverses DecimalToBytes: 412 with multiplier 1000 gives
		/// 0.412.
		/// </summary>
		public static decimal BytesToDecimal (byte[] bytes, int multiplier) {
			int converted = ByteUtil.BytesToInt (bytes);
			var result = (decimal)converted / multiplier;
			return result;
		}

		public static double BytesToDouble (byte[] bytes) {
			return BytesToDouble (bytes, 1000);
		}

		public static double BytesToDouble10 (byte[] bytes) {
			return BytesToDouble (bytes, 10);
		}

		public static double BytesTo10000Double (byte[] bytes) {
			return BytesToDouble (bytes, 10000);
		}

		public static double BytesToDouble (byte[] bytes, int multiplier) {
			int converted = ByteUtil.BytesToInt (bytes);
			var result = (double)converted / multiplier;
			return result;
		}

		public static decimal BytesToHysteresis (byte[] bytes) {
			return ByteUtil.BytesToDecimal (bytes, 10);
		}

		public static decimal BytesToDecimal (byte[] bytes) {
			return ByteUtil.BytesToDecimal (bytes, 1000);
		}

		//Necessary when sending bytes for bools
		public static byte[] BoolToTwoBytes (bool b) {
			// The flag sits in the low byte of a big-endian 16-bit value, which BytesToBool also
			// reads.
			if (b == true) {
				byte[] result = {
					0,
					1
				};
				return result;
			} else {
				byte[] result = {
					0,
					0
				};
				return result;
			}
		}

		public static byte[] BoolToOneByte (bool b) {

			if (b == true) {
				byte[] result = {
					1
				};
				return result;
			}
			else {
				byte[] result = {
					0
				};
				return result;
			}
		}

		public static byte[] ByteToBytes (byte b) {
			byte[] result = { b };
			return result;
		}

		/// <summary>
		/// GetBytes yields four bytes, which are reversed into big-endian order on little-endian
		/// hosts, and the two leading bytes are then dropped. For example, 1250 becomes 00 00 04
		/// E2, and the result is 04 E2.
		/// </summary>
		public static byte[] Int16ToBytes (int i) {
			byte[] b = BitConverter.GetBytes (i);
			if (BitConverter.IsLittleEndian) {
				Array.Reverse (b);
			}
			b = CutTheFirstTwoBytes (b);
			return b;
		}

		public static byte[] UInt32ToBytes (uint i) {
			byte[] b = BitConverter.GetBytes (i);
			if (BitConverter.IsLittleEndian) {
				Array.Reverse (b);
			}
			return b;
		}

		public static byte[] StringToHex (String hexString) {

			// binary data series
			if (hexString.Contains ("-")) {
				// Removing dashes lets the output of BytesToHexString, such as "0A-FF", be parsed
				// back.
				hexString = hexString.Replace ("-", "");
			}
			// Check the input length
			if (hexString.Length % 2 != 0)
				throw new ArgumentException (
				    String.Format (CultureInfo.InvariantCulture,
				    "The binary key cannot have an odd number of digits: {0}", hexString));

			// Hex to byte[]
			byte[] HexAsBytes = new byte[hexString.Length / 2];
			for (int index = 0; index < HexAsBytes.Length; index++) {
				string byteValue = hexString.Substring (index * 2, 2);
				// Each pair of characters becomes one byte, and non-hex characters make byte.Parse
				// throw FormatException.
				HexAsBytes [index] = byte.Parse (byteValue, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			}

			return HexAsBytes;
		}

		public static string BytesToHexString (byte[] bytes) {
			// A null array gives an empty string instead of an exception.
			if (bytes == null)
				return "";
			return BitConverter.ToString (bytes);
		}

		public static string BytesToHexString (byte[] bytes, int start, int count) {
			if (bytes == null)
				return "";
			return BitConverter.ToString (bytes, start, count);
		}

		/// <summary>
		/// Reads an unsigned big-endian 16-bit value at offset p, so the bytes at p and p + 1 must
		/// exist.
		/// </summary>
		public static int BytesToInt (byte[] bytes, int p) {
			if (bytes.Length < p + 2)
				throw new ArgumentException ();
			return bytes [p] * 256 + bytes [p + 1];
		}

		public static UInt32 BytesToUInt32 (byte[] bytes) {
			if (bytes.Length != 4)
				throw new ArgumentOutOfRangeException ("Expected bytes.Length be 4, but was " + bytes.Length);
			UInt32 result = 0;
			for (int i = 0; i < 4; i++) {
				UInt32 value = bytes [i];
				// Each byte is shifted into its big-endian place: { 0x01, 0x02, 0x03, 0x04 } gives
				// 0x01020304.
				value <<= 8 * (3 - i);
				result += value;
			}
			return result;
		}

		public static UInt32 BytesToUInt32 (byte[] bytes, int startIndex) {
			if (bytes.Length < 4 + startIndex)
				throw new ArgumentOutOfRangeException ("Expected bytes.Length be less than 4 + " + startIndex + " , but was " + bytes.Length);
			UInt32 result = 0;
			for (int i = startIndex; i < 4 + startIndex; i++) {
				UInt32 value = bytes [i];
				value <<= 8 * (3 - (i - startIndex));
				result += value;
			}
			return result;
		}




		public static byte[] EnumToBytes (object e) {
			// The cast unboxes e as int, so e must be a boxed value that unboxes as int, or the
			// cast throws.
			return ByteUtil.Int16ToBytes ((int)e);
		}

		/// Convert an enum value to one byte
		public static byte[] EnumToByte<T> (T e) where T : struct, IConvertible {
			byte b = e.ToByte (CultureInfo.InvariantCulture);
			return ByteUtil.ByteToBytes (b);
		}

		/// Convert an enum value to the two byte iOs uses
		public static byte[] EnumToBytes<T> (T e) where T : struct, IConvertible {
			// Negative enum values fail in Int16ToBytes, so only values from 0 to 32767 can be
			// encoded.
			Int16 converted = e.ToInt16 (CultureInfo.InvariantCulture);
			return ByteUtil.Int16ToBytes (converted);
		}

		public static byte[] EnumToOneByte<T> (T e) where T : struct, IConvertible {
			byte b = e.ToByte (CultureInfo.InvariantCulture);
			byte[] result = { b };
			return result;
		}

		public static void Copy (byte[] target, int startIndex, byte[] source) {
			// Nothing is written unless all of source fits into target from startIndex onward.
			if (startIndex + source.Length > target.Length) {
				throw new ArgumentException ("Target Length To Small");
			}
			for (int i = 0; i < source.Length; i++) {
				target [i + startIndex] = source [i];
			}
		}
	}
}
