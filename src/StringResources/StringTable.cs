/*
 * Supplies every literal that the canonicalizer and the patcher use, all from one byte array. The
 * static constructor runs once, before any accessor, and transforms that array in place. On first
 * use, each accessor decodes its own fixed slice as UTF-8 and keeps the resulting string in
 * StringCache. The slices lie end to end: each offset equals the previous offset plus its length,
 * running from 0 to 381.
 */
using System.Runtime.InteropServices;
using System.Text;


namespace StringResources;

[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class StringTable
{
	/// <summary>
	/// Once the static constructor finishes, this holds the transformed bytes rather than the
	/// values written in the initializer, and every slice is read from it.
	/// </summary>
	internal static byte[] EncodedBytes;

	/// <summary>
	/// Has one slot per accessor, indexed by the accessor's number; null means that slice has not
	/// been decoded yet.
	/// </summary>
	internal static string[] StringCache;

	static StringTable()
	{
		// 45 slots cover indices 0 to 44, the highest accessor.
		StringCache = new string[45];
		// The 381 bytes end exactly where the last slice, at offset 380 with length 1, stops.
		EncodedBytes = new byte[381]
		{
			196, 222, 196, 197, 200, 206, 192, 222, 199, 215,
			210, 212, 195, 225, 146, 222, 129, 198, 227, 149,
			227, 199, 142, 205, 211, 199, 211, 217, 150, 216,
			196, 149, 231, 254, 251, 253, 174, 237, 233, 173,
			227, 237, 160, 238, 228, 237, 225, 230, 238, 244,
			232, 246, 238, 191, 241, 244, 225, 224, 249, 255,
			241, 231, 245, 225, 130, 155, 137, 157, 134, 207,
			129, 132, 145, 144, 137, 143, 129, 147, 129, 150,
			142, 152, 151, 137, 135, 146, 147, 139, 151, 146,
			148, 149, 132, 146, 132, 153, 171, 168, 173, 187,
			171, 162, 163, 187, 167, 181, 161, 173, 179, 162,
			176, 160, 169, 175, 248, 191, 191, 182, 176, 184,
			182, 243, 177, 165, 246, 177, 166, 186, 71, 77,
			90, 70, 67, 15, 65, 68, 81, 80, 73, 79,
			65, 85, 75, 74, 78, 27, 87, 73, 91, 77,
			93, 73, 91, 92, 94, 66, 22, 86, 70, 80,
			42, 101, 103, 125, 46, 124, 121, 125, 114, 108,
			114, 117, 99, 99, 116, 100, 110, 115, 56, 119,
			113, 107, 60, 123, 125, 102, 126, 117, 44, 55,
			52, 123, 15, 14, 12, 26, 78, 14, 76, 27,
			3, 15, 21, 4, 75, 21, 1, 21, 22, 26,
			27, 28, 94, 16, 18, 93, 31, 26, 3, 2,
			31, 25, 19, 85, 33, 46, 49, 105, 60, 42,
			33, 34, 52, 38, 96, 46, 40, 103, 41, 44,
			41, 40, 49, 55, 57, 127, 55, 56, 43, 115,
			51, 48, 56, 57, 59, 33, 138, 202, 216, 217,
			194, 214, 140, 141, 215, 205, 196, 196, 212, 135,
			197, 133, 201, 216, 217, 213, 223, 205, 156, 220,
			198, 147, 197, 223, 197, 194, 196, 197, 229, 249,
			252, 236, 234, 175, 227, 253, 162, 164, 167, 203,
			213, 200, 202, 165, 234, 244, 241, 247, 234, 250,
			238, 189, 255, 230, 227, 229, 182, 228, 224, 244,
			152, 159, 200, 158, 135, 155, 132, 205, 197, 204,
			199, 219, 198, 200, 148, 132, 142, 147, 216, 151,
			145, 139, 220, 155, 157, 134, 158, 149, 204, 215,
			219, 148, 184, 185, 169, 176, 238, 166, 162, 169,
			167, 187, 224, 164, 190, 183, 161, 166, 174, 190,
			188, 249, 191, 171, 252, 224, 172, 226, 174, 225,
			168
		};
		for (int i = 0; i < EncodedBytes.Length; i++)
		{
			// Each byte is XORed with its own position and with 0xAA, and XOR is its own inverse.
			// The cast keeps only the low 8 bits, so position 256 contributes the same as position
			// 0. Example: a stored 0x00 at position 1 becomes 0x01 ^ 0xAA = 0xAB.
			EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 0xAA);
		}
	}

	/// <summary>
	/// Offsets and lengths count bytes, not characters, so every slice has to begin and end on a
	/// UTF-8 character boundary.
	/// </summary>
	private static string Load(int index, int offset, int length)
	{
		// There is no locking, so threads racing on a first call may each decode and store an
		// equal string; the last store wins.
		string text = (StringCache[index] = Encoding.UTF8.GetString(EncodedBytes, offset, length));
		return text;
	}

	/// <summary>
	/// Each accessor returns the cached string if there is one, or else decodes its slice from a
	/// fixed index, byte offset and byte length.
	/// </summary>
	public static string TextString00()
	{
		return StringCache[0] ?? Load(0, 0, 4);
	}

	public static string TextString01()
	{
		return StringCache[1] ?? Load(1, 4, 5);
	}

	public static string TextString02()
	{
		return StringCache[2] ?? Load(2, 9, 4);
	}

	public static string TextString03()
	{
		return StringCache[3] ?? Load(3, 13, 2);
	}

	public static string TextString04()
	{
		return StringCache[4] ?? Load(4, 15, 1);
	}

	public static string TextString05()
	{
		return StringCache[5] ?? Load(5, 16, 1);
	}

	public static string TextString06()
	{
		return StringCache[6] ?? Load(6, 17, 1);
	}

	public static string TextString07()
	{
		return StringCache[7] ?? Load(7, 18, 1);
	}

	public static string TextString08()
	{
		return StringCache[8] ?? Load(8, 19, 1);
	}

	public static string TextString09()
	{
		return StringCache[9] ?? Load(9, 20, 1);
	}

	public static string TextString10()
	{
		// This zero-length slice shares offset 21 with the next accessor, so the two overlap
		// without overlapping bytes.
		return StringCache[10] ?? Load(10, 21, 0);
	}

	public static string TextString11()
	{
		return StringCache[11] ?? Load(11, 21, 2);
	}

	public static string TextString12()
	{
		// Longer slices, like this 26-byte one, are still decoded only once and then reused.
		return StringCache[12] ?? Load(12, 23, 26);
	}

	public static string TextString13()
	{
		return StringCache[13] ?? Load(13, 49, 2);
	}

	public static string TextString14()
	{
		return StringCache[14] ?? Load(14, 51, 10);
	}

	public static string TextString15()
	{
		return StringCache[15] ?? Load(15, 61, 4);
	}

	public static string TextString16()
	{
		return StringCache[16] ?? Load(16, 65, 12);
	}

	public static string TextString17()
	{
		return StringCache[17] ?? Load(17, 77, 4);
	}

	public static string TextString18()
	{
		return StringCache[18] ?? Load(18, 81, 4);
	}

	public static string TextString19()
	{
		return StringCache[19] ?? Load(19, 85, 4);
	}

	public static string TextString20()
	{
		return StringCache[20] ?? Load(20, 89, 3);
	}

	public static string TextString21()
	{
		return StringCache[21] ?? Load(21, 92, 7);
	}

	public static string TextString22()
	{
		return StringCache[22] ?? Load(22, 99, 6);
	}

	public static string TextString23()
	{
		return StringCache[23] ?? Load(23, 105, 5);
	}

	public static string TextString24()
	{
		return StringCache[24] ?? Load(24, 110, 15);
	}

	public static string TextString25()
	{
		return StringCache[25] ?? Load(25, 125, 4);
	}

	public static string TextString26()
	{
		return StringCache[26] ?? Load(26, 129, 12);
	}

	public static string TextString27()
	{
		return StringCache[27] ?? Load(27, 141, 33);
	}

	public static string TextString28()
	{
		return StringCache[28] ?? Load(28, 174, 16);
	}

	public static string TextString29()
	{
		return StringCache[29] ?? Load(29, 190, 14);
	}

	public static string TextString30()
	{
		// A one-byte slice holds exactly one ASCII character once decoded.
		return StringCache[30] ?? Load(30, 204, 1);
	}

	public static string TextString31()
	{
		return StringCache[31] ?? Load(31, 205, 23);
	}

	public static string TextString32()
	{
		return StringCache[32] ?? Load(32, 228, 22);
	}

	public static string TextString33()
	{
		return StringCache[33] ?? Load(33, 250, 13);
	}

	public static string TextString34()
	{
		return StringCache[34] ?? Load(34, 263, 19);
	}

	public static string TextString35()
	{
		return StringCache[35] ?? Load(35, 282, 16);
	}

	public static string TextString36()
	{
		return StringCache[36] ?? Load(36, 298, 1);
	}

	public static string TextString37()
	{
		return StringCache[37] ?? Load(37, 299, 34);
	}

	public static string TextString38()
	{
		return StringCache[38] ?? Load(38, 333, 1);
	}

	public static string TextString39()
	{
		return StringCache[39] ?? Load(39, 334, 17);
	}

	public static string TextString40()
	{
		return StringCache[40] ?? Load(40, 351, 24);
	}

	public static string TextString41()
	{
		return StringCache[41] ?? Load(41, 375, 1);
	}

	public static string TextString42()
	{
		return StringCache[42] ?? Load(42, 376, 2);
	}

	public static string TextString43()
	{
		return StringCache[43] ?? Load(43, 378, 2);
	}

	public static string TextString44()
	{
		// The final slice reads the last byte of the array.
		return StringCache[44] ?? Load(44, 380, 1);
	}
}
