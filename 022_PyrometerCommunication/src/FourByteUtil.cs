/*
 * Converts ints, uints and flags to four-byte big-endian arrays and back, using shifts instead of
 * the host byte order.
 */
using System;
using System.Linq;
using System.Text;

namespace PyrometerCommunication {
	/// <summary>
	/// Convert primitive values to byte arrays and back
	/// https://msdn.microsoft.com/en-us/library/system.bitconverter.islittleendian(v=vs.110).aspx
	/// </summary>
	public class FourByteUtil {
		/// <summary>
		/// Reads indexes 0 to 3 as a signed big-endian value. Any later bytes are ignored, and a
		/// shorter array throws.
		/// </summary>
		public static int BytesToInt32 (byte[] bytes) {
			return ((bytes [0] << 24) | (bytes [1] << 16) | (bytes [2] << 8) | bytes [3]);
		}

		/// <summary>
		/// Each shift moves one byte down to the low eight bits, and the cast keeps only those
		/// bits. For example, 0x01020304 becomes { 0x01, 0x02, 0x03, 0x04 }.
		/// </summary>
		public static byte[] Int32ToBytes (int i) {
			//                          xxxx xxxx
			byte byte4 = (byte)(i >> 24);
			//                          0000 0000 xxxx xxxx
			byte byte3 = (byte)(i >> 16);
			//                          0000 0000 0000 0000 xxxx xxxx
			byte byte2 = (byte) (i >> 8);
			//                          0000 0000 0000 0000 0000 0000 xxxx xxxx
			byte byte1 = (byte)i;

			byte[] bytes = { byte4, byte3, byte2, byte1 };


			return bytes;
		}

		public static bool BytesToBool (byte[] bytes) {
			switch (BytesToInt32 (bytes)) {
			case 0x00: return false;
			case 0x01: return true;
			default: throw new ArgumentException ("Can't convert " + ByteUtil.BytesToHexString (bytes) + " to bool.");
			}
		}

		public static byte[] BoolToByte (bool b) {
			byte[] result = { 0, 0, 0, 0 };
			// The flag goes in the last byte, matching the value of 0 or 1 that BytesToBool
			// expects.
			result [3] = (byte)(b ? 1 : 0);
			return result;
		}

		public static UInt32 BytesToUInt32 (byte[] bytes) {
			if (bytes.Length != 4)
				throw new ArgumentOutOfRangeException ("Expected bytes.Length be 4, but was " + bytes.Length);
			UInt32 result = 0;
			for (int i = 0; i < 4; i++) {
				UInt32 value = bytes [i];
				value <<= 8 * (3 - i);
				result += value;
			}
			return result;
		}

		public static byte[] UInt32ToBytes (uint i) {
			byte[] b = BitConverter.GetBytes (i);
			if (BitConverter.IsLittleEndian) {
				Array.Reverse (b);
			}
			return b;
		}
	}
}
