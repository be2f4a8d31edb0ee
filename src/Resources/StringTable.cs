/*
 * Serves 243 strings held as one byte array, each as a UTF-8 slice of it. The static constructor
 * fills the array and then rewrites every byte in place by XOR with its own position and a fixed
 * mask, so slices read as UTF-8 only after that pass. Each numbered accessor checks its slot in
 * the shared string cache and returns the stored string if it is non-null. Otherwise it calls
 * Decode with a fixed slot, byte offset and byte length. Decode turns that byte range into a
 * string, stores it in the same slot and returns it, so later calls skip the conversion.
 */
namespace Resources
{
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// The layout and charset attribute does not touch any of the lookup or decoding logic below,
    /// which uses only the two static fields and the static members.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// After the static constructor runs, this holds the transformed bytes for all strings back
        /// to back, indexed by absolute byte offset; Decode reads slices of it without copying it
        /// first, so any later write to this field or its contents changes what uncached accessors
        /// return.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// One slot per accessor, sized 243 to match slots 0 through 242; a slot stays null until
        /// its accessor first runs Decode, and a non-null slot is returned as is, so writing into
        /// this array from elsewhere replaces what that accessor yields.
        /// </summary>
        internal static string[] StringCache;

        /// <summary>
        /// Slot 0 reads 5 bytes from offset 0, covering bytes 0 through 4; the next accessor starts
        /// at 5, so the ranges in this stretch sit end to end with no gap or overlap.
        /// </summary>
        public static string GetCachedString0()
        {
            // The null-coalescing check means only a null slot triggers Decode; once Decode has
            // stored a string the same instance comes back on every later call.
            return StringCache[0] ?? Decode(0, 0, 5);
        }

        /// <summary>
        /// Slot 1 starts at offset 5, directly after slot 0's 5 bytes, and takes 12 bytes, ending
        /// at byte 16 so that slot 2 can begin at 17.
        /// </summary>
        public static string GetCachedString1()
        {
            return StringCache[1] ?? Decode(1, 5, 12);
        }

        public static string GetCachedString2()
        {
            return StringCache[2] ?? Decode(2, 17, 9);
        }

        /// <summary>
        /// Offset 26 plus length 11 gives 37, which is exactly where slot 4 begins, the same
        /// offset-plus-length chaining seen in the accessors before it.
        /// </summary>
        public static string GetCachedString3()
        {
            return StringCache[3] ?? Decode(3, 26, 11);
        }

        /// <summary>
        /// A length of 1 reads the single byte at offset 37; if that byte is a plain ASCII value
        /// after the constructor's pass, the result is one character long.
        /// </summary>
        public static string GetCachedString4()
        {
            return StringCache[4] ?? Decode(4, 37, 1);
        }

        /// <summary>
        /// Reads bytes 38 and 39; UTF-8 lengths here are byte counts, so a two-byte slice may yield
        /// one character if the two bytes form a single multibyte sequence.
        /// </summary>
        public static string GetCachedString5()
        {
            return StringCache[5] ?? Decode(5, 38, 2);
        }

        public static string GetCachedString6()
        {
            return StringCache[6] ?? Decode(6, 40, 15);
        }

        public static string GetCachedString7()
        {
            return StringCache[7] ?? Decode(7, 55, 13);
        }

        public static string GetCachedString8()
        {
            return StringCache[8] ?? Decode(8, 68, 10);
        }

        public static string GetCachedString9()
        {
            return StringCache[9] ?? Decode(9, 78, 12);
        }

        /// <summary>
        /// Six bytes from offset 90 end at 95, and slot 11 continues at 96, keeping the byte ranges
        /// contiguous through this part of the table.
        /// </summary>
        public static string GetCachedString10()
        {
            return StringCache[10] ?? Decode(10, 90, 6);
        }

        public static string GetCachedString11()
        {
            return StringCache[11] ?? Decode(11, 96, 9);
        }

        public static string GetCachedString12()
        {
            return StringCache[12] ?? Decode(12, 105, 9);
        }

        /// <summary>
        /// Slot 13 is another one-byte string at offset 114, followed immediately by slot 14 at
        /// offset 115.
        /// </summary>
        public static string GetCachedString13()
        {
            return StringCache[13] ?? Decode(13, 114, 1);
        }

        public static string GetCachedString14()
        {
            return StringCache[14] ?? Decode(14, 115, 17);
        }

        /// <summary>
        /// Takes 24 bytes from offset 132, spanning 132 through 155; slot 16 then begins at 156.
        /// </summary>
        public static string GetCachedString15()
        {
            return StringCache[15] ?? Decode(15, 132, 24);
        }

        public static string GetCachedString16()
        {
            return StringCache[16] ?? Decode(16, 156, 9);
        }

        public static string GetCachedString17()
        {
            return StringCache[17] ?? Decode(17, 165, 5);
        }

        public static string GetCachedString18()
        {
            return StringCache[18] ?? Decode(18, 170, 23);
        }

        /// <summary>
        /// Offset 193 with length 4 covers bytes 193 to 196, and slot 20 begins at 197.
        /// </summary>
        public static string GetCachedString19()
        {
            return StringCache[19] ?? Decode(19, 193, 4);
        }

        public static string GetCachedString20()
        {
            return StringCache[20] ?? Decode(20, 197, 11);
        }

        public static string GetCachedString21()
        {
            return StringCache[21] ?? Decode(21, 208, 5);
        }

        public static string GetCachedString22()
        {
            return StringCache[22] ?? Decode(22, 213, 12);
        }

        public static string GetCachedString23()
        {
            return StringCache[23] ?? Decode(23, 225, 10);
        }

        public static string GetCachedString24()
        {
            return StringCache[24] ?? Decode(24, 235, 4);
        }

        public static string GetCachedString25()
        {
            return StringCache[25] ?? Decode(25, 239, 8);
        }

        /// <summary>
        /// Bytes 247 and 248; the following accessors at 249, 253 and 254 continue the chain up to
        /// the 256 boundary.
        /// </summary>
        public static string GetCachedString26()
        {
            return StringCache[26] ?? Decode(26, 247, 2);
        }

        public static string GetCachedString27()
        {
            return StringCache[27] ?? Decode(27, 249, 4);
        }

        /// <summary>
        /// One byte at offset 253, directly after slot 27's four bytes at 249 through 252.
        /// </summary>
        public static string GetCachedString28()
        {
            return StringCache[28] ?? Decode(28, 253, 1);
        }

        /// <summary>
        /// Reads bytes 254 and 255, the last two positions whose index still fits in one byte
        /// before the constructor's XOR index wraps.
        /// </summary>
        public static string GetCachedString29()
        {
            return StringCache[29] ?? Decode(29, 254, 2);
        }

        /// <summary>
        /// This range starts at 256, where the constructor's cast to byte means the index
        /// contributes only its low eight bits; for index 256 those bits are zero, so that byte was
        /// XORed with the mask alone.
        /// </summary>
        public static string GetCachedString30()
        {
            return StringCache[30] ?? Decode(30, 256, 6);
        }

        public static string GetCachedString31()
        {
            return StringCache[31] ?? Decode(31, 262, 3);
        }

        public static string GetCachedString32()
        {
            return StringCache[32] ?? Decode(32, 265, 15);
        }

        public static string GetCachedString33()
        {
            return StringCache[33] ?? Decode(33, 280, 9);
        }

        public static string GetCachedString34()
        {
            return StringCache[34] ?? Decode(34, 289, 26);
        }

        public static string GetCachedString35()
        {
            return StringCache[35] ?? Decode(35, 315, 16);
        }

        /// <summary>
        /// The longest slice in the early part of the table: 81 bytes from offset 331, covering 331
        /// through 411, with slot 37 starting at 412.
        /// </summary>
        public static string GetCachedString36()
        {
            return StringCache[36] ?? Decode(36, 331, 81);
        }

        public static string GetCachedString37()
        {
            return StringCache[37] ?? Decode(37, 412, 3);
        }

        /// <summary>
        /// Offset 415 with length 1; slot 39 follows at 416, the next position.
        /// </summary>
        public static string GetCachedString38()
        {
            return StringCache[38] ?? Decode(38, 415, 1);
        }

        public static string GetCachedString39()
        {
            return StringCache[39] ?? Decode(39, 416, 5);
        }

        public static string GetCachedString40()
        {
            return StringCache[40] ?? Decode(40, 421, 4);
        }

        public static string GetCachedString41()
        {
            return StringCache[41] ?? Decode(41, 425, 6);
        }

        public static string GetCachedString42()
        {
            return StringCache[42] ?? Decode(42, 431, 6);
        }

        /// <summary>
        /// Slots 41 through 45 each read 6 bytes, at offsets 425, 431, 437, 443 and 449, stepping
        /// by exactly 6 each time.
        /// </summary>
        public static string GetCachedString43()
        {
            return StringCache[43] ?? Decode(43, 437, 6);
        }

        public static string GetCachedString44()
        {
            return StringCache[44] ?? Decode(44, 443, 6);
        }

        public static string GetCachedString45()
        {
            return StringCache[45] ?? Decode(45, 449, 6);
        }

        public static string GetCachedString46()
        {
            return StringCache[46] ?? Decode(46, 455, 4);
        }

        public static string GetCachedString47()
        {
            return StringCache[47] ?? Decode(47, 459, 5);
        }

        public static string GetCachedString48()
        {
            return StringCache[48] ?? Decode(48, 464, 9);
        }

        public static string GetCachedString49()
        {
            return StringCache[49] ?? Decode(49, 473, 11);
        }

        public static string GetCachedString50()
        {
            return StringCache[50] ?? Decode(50, 484, 6);
        }

        public static string GetCachedString51()
        {
            return StringCache[51] ?? Decode(51, 490, 8);
        }

        public static string GetCachedString52()
        {
            return StringCache[52] ?? Decode(52, 498, 3);
        }

        public static string GetCachedString53()
        {
            return StringCache[53] ?? Decode(53, 501, 16);
        }

        public static string GetCachedString54()
        {
            return StringCache[54] ?? Decode(54, 517, 7);
        }

        public static string GetCachedString55()
        {
            return StringCache[55] ?? Decode(55, 524, 6);
        }

        public static string GetCachedString56()
        {
            return StringCache[56] ?? Decode(56, 530, 20);
        }

        public static string GetCachedString57()
        {
            return StringCache[57] ?? Decode(57, 550, 18);
        }

        public static string GetCachedString58()
        {
            return StringCache[58] ?? Decode(58, 568, 2);
        }

        public static string GetCachedString59()
        {
            return StringCache[59] ?? Decode(59, 570, 5);
        }

        public static string GetCachedString60()
        {
            return StringCache[60] ?? Decode(60, 575, 13);
        }

        public static string GetCachedString61()
        {
            return StringCache[61] ?? Decode(61, 588, 25);
        }

        /// <summary>
        /// Length 0 makes Decode produce an empty string; that string is non-null, so it is stored
        /// and returned from the cache on later calls without decoding again.
        /// </summary>
        public static string GetCachedString62()
        {
            return StringCache[62] ?? Decode(62, 613, 0);
        }

        /// <summary>
        /// Begins at the same offset 613 as slot 62, which is consistent only because slot 62
        /// consumes zero bytes; this slot covers 613 through 619.
        /// </summary>
        public static string GetCachedString63()
        {
            return StringCache[63] ?? Decode(63, 613, 7);
        }

        public static string GetCachedString64()
        {
            return StringCache[64] ?? Decode(64, 620, 6);
        }

        public static string GetCachedString65()
        {
            return StringCache[65] ?? Decode(65, 626, 9);
        }

        public static string GetCachedString66()
        {
            return StringCache[66] ?? Decode(66, 635, 6);
        }

        public static string GetCachedString67()
        {
            return StringCache[67] ?? Decode(67, 641, 6);
        }

        public static string GetCachedString68()
        {
            return StringCache[68] ?? Decode(68, 647, 7);
        }

        public static string GetCachedString69()
        {
            return StringCache[69] ?? Decode(69, 654, 7);
        }

        public static string GetCachedString70()
        {
            return StringCache[70] ?? Decode(70, 661, 7);
        }

        public static string GetCachedString71()
        {
            return StringCache[71] ?? Decode(71, 668, 4);
        }

        /// <summary>
        /// Slots 71 through 75 each read 4 bytes, from offsets 668, 672, 676, 680 and 684 in turn,
        /// again with no gaps.
        /// </summary>
        public static string GetCachedString72()
        {
            return StringCache[72] ?? Decode(72, 672, 4);
        }

        public static string GetCachedString73()
        {
            return StringCache[73] ?? Decode(73, 676, 4);
        }

        public static string GetCachedString74()
        {
            return StringCache[74] ?? Decode(74, 680, 4);
        }

        public static string GetCachedString75()
        {
            return StringCache[75] ?? Decode(75, 684, 4);
        }

        public static string GetCachedString76()
        {
            return StringCache[76] ?? Decode(76, 688, 10);
        }

        public static string GetCachedString77()
        {
            return StringCache[77] ?? Decode(77, 698, 10);
        }

        public static string GetCachedString78()
        {
            return StringCache[78] ?? Decode(78, 708, 11);
        }

        public static string GetCachedString79()
        {
            return StringCache[79] ?? Decode(79, 719, 12);
        }

        public static string GetCachedString80()
        {
            return StringCache[80] ?? Decode(80, 731, 12);
        }

        /// <summary>
        /// Slots 79, 80 and 81 each take 12 bytes at offsets 719, 731 and 743, so slot 82 starts at
        /// 755.
        /// </summary>
        public static string GetCachedString81()
        {
            return StringCache[81] ?? Decode(81, 743, 12);
        }

        public static string GetCachedString82()
        {
            return StringCache[82] ?? Decode(82, 755, 5);
        }

        public static string GetCachedString83()
        {
            return StringCache[83] ?? Decode(83, 760, 5);
        }

        public static string GetCachedString84()
        {
            return StringCache[84] ?? Decode(84, 765, 5);
        }

        public static string GetCachedString85()
        {
            return StringCache[85] ?? Decode(85, 770, 5);
        }

        public static string GetCachedString86()
        {
            return StringCache[86] ?? Decode(86, 775, 3);
        }

        public static string GetCachedString87()
        {
            return StringCache[87] ?? Decode(87, 778, 8);
        }

        public static string GetCachedString88()
        {
            return StringCache[88] ?? Decode(88, 786, 13);
        }

        public static string GetCachedString89()
        {
            return StringCache[89] ?? Decode(89, 799, 18);
        }

        public static string GetCachedString90()
        {
            return StringCache[90] ?? Decode(90, 817, 5);
        }

        public static string GetCachedString91()
        {
            return StringCache[91] ?? Decode(91, 822, 4);
        }

        public static string GetCachedString92()
        {
            return StringCache[92] ?? Decode(92, 826, 5);
        }

        public static string GetCachedString93()
        {
            return StringCache[93] ?? Decode(93, 831, 5);
        }

        public static string GetCachedString94()
        {
            return StringCache[94] ?? Decode(94, 836, 6);
        }

        public static string GetCachedString95()
        {
            return StringCache[95] ?? Decode(95, 842, 6);
        }

        public static string GetCachedString96()
        {
            return StringCache[96] ?? Decode(96, 848, 5);
        }

        public static string GetCachedString97()
        {
            return StringCache[97] ?? Decode(97, 853, 4);
        }

        public static string GetCachedString98()
        {
            return StringCache[98] ?? Decode(98, 857, 6);
        }

        public static string GetCachedString99()
        {
            return StringCache[99] ?? Decode(99, 863, 8);
        }

        public static string GetCachedString100()
        {
            return StringCache[100] ?? Decode(100, 871, 3);
        }

        public static string GetCachedString101()
        {
            return StringCache[101] ?? Decode(101, 874, 22);
        }

        public static string GetCachedString102()
        {
            return StringCache[102] ?? Decode(102, 896, 15);
        }

        /// <summary>
        /// Reads 57 bytes from 911 to 967; a multibyte UTF-8 sequence inside the slice counts as
        /// several of those bytes, so the string's Length can be below 57.
        /// </summary>
        public static string GetCachedString103()
        {
            return StringCache[103] ?? Decode(103, 911, 57);
        }

        public static string GetCachedString104()
        {
            return StringCache[104] ?? Decode(104, 968, 6);
        }

        public static string GetCachedString105()
        {
            return StringCache[105] ?? Decode(105, 974, 16);
        }

        public static string GetCachedString106()
        {
            return StringCache[106] ?? Decode(106, 990, 2);
        }

        /// <summary>
        /// Fifty-five bytes from 992 up to 1046, after which slot 108 starts at 1047.
        /// </summary>
        public static string GetCachedString107()
        {
            return StringCache[107] ?? Decode(107, 992, 55);
        }

        public static string GetCachedString108()
        {
            return StringCache[108] ?? Decode(108, 1047, 5);
        }

        public static string GetCachedString109()
        {
            return StringCache[109] ?? Decode(109, 1052, 3);
        }

        public static string GetCachedString110()
        {
            return StringCache[110] ?? Decode(110, 1055, 8);
        }

        public static string GetCachedString111()
        {
            return StringCache[111] ?? Decode(111, 1063, 23);
        }

        public static string GetCachedString112()
        {
            return StringCache[112] ?? Decode(112, 1086, 6);
        }

        public static string GetCachedString113()
        {
            return StringCache[113] ?? Decode(113, 1092, 4);
        }

        public static string GetCachedString114()
        {
            return StringCache[114] ?? Decode(114, 1096, 7);
        }

        public static string GetCachedString115()
        {
            return StringCache[115] ?? Decode(115, 1103, 44);
        }

        /// <summary>
        /// A single byte at offset 1147, following slot 115's 44 bytes that started at 1103.
        /// </summary>
        public static string GetCachedString116()
        {
            return StringCache[116] ?? Decode(116, 1147, 1);
        }

        public static string GetCachedString117()
        {
            return StringCache[117] ?? Decode(117, 1148, 6);
        }

        public static string GetCachedString118()
        {
            return StringCache[118] ?? Decode(118, 1154, 5);
        }

        public static string GetCachedString119()
        {
            return StringCache[119] ?? Decode(119, 1159, 12);
        }

        /// <summary>
        /// Slots 120 and 121 are back-to-back long ranges: 45 bytes from 1171 end at 1215, and 43
        /// more from 1216 end at 1258.
        /// </summary>
        public static string GetCachedString120()
        {
            return StringCache[120] ?? Decode(120, 1171, 45);
        }

        public static string GetCachedString121()
        {
            return StringCache[121] ?? Decode(121, 1216, 43);
        }

        public static string GetCachedString122()
        {
            return StringCache[122] ?? Decode(122, 1259, 33);
        }

        public static string GetCachedString123()
        {
            return StringCache[123] ?? Decode(123, 1292, 9);
        }

        public static string GetCachedString124()
        {
            return StringCache[124] ?? Decode(124, 1301, 7);
        }

        public static string GetCachedString125()
        {
            return StringCache[125] ?? Decode(125, 1308, 8);
        }

        public static string GetCachedString126()
        {
            return StringCache[126] ?? Decode(126, 1316, 9);
        }

        public static string GetCachedString127()
        {
            return StringCache[127] ?? Decode(127, 1325, 7);
        }

        public static string GetCachedString128()
        {
            return StringCache[128] ?? Decode(128, 1332, 8);
        }

        public static string GetCachedString129()
        {
            return StringCache[129] ?? Decode(129, 1340, 10);
        }

        /// <summary>
        /// One byte at 1350, just after slot 129's ten bytes from 1340 through 1349.
        /// </summary>
        public static string GetCachedString130()
        {
            return StringCache[130] ?? Decode(130, 1350, 1);
        }

        public static string GetCachedString131()
        {
            return StringCache[131] ?? Decode(131, 1351, 25);
        }

        public static string GetCachedString132()
        {
            return StringCache[132] ?? Decode(132, 1376, 44);
        }

        public static string GetCachedString133()
        {
            return StringCache[133] ?? Decode(133, 1420, 6);
        }

        public static string GetCachedString134()
        {
            return StringCache[134] ?? Decode(134, 1426, 9);
        }

        public static string GetCachedString135()
        {
            return StringCache[135] ?? Decode(135, 1435, 5);
        }

        public static string GetCachedString136()
        {
            return StringCache[136] ?? Decode(136, 1440, 9);
        }

        public static string GetCachedString137()
        {
            return StringCache[137] ?? Decode(137, 1449, 10);
        }

        public static string GetCachedString138()
        {
            return StringCache[138] ?? Decode(138, 1459, 6);
        }

        public static string GetCachedString139()
        {
            return StringCache[139] ?? Decode(139, 1465, 4);
        }

        public static string GetCachedString140()
        {
            return StringCache[140] ?? Decode(140, 1469, 8);
        }

        public static string GetCachedString141()
        {
            return StringCache[141] ?? Decode(141, 1477, 8);
        }

        public static string GetCachedString142()
        {
            return StringCache[142] ?? Decode(142, 1485, 37);
        }

        public static string GetCachedString143()
        {
            return StringCache[143] ?? Decode(143, 1522, 22);
        }

        public static string GetCachedString144()
        {
            return StringCache[144] ?? Decode(144, 1544, 5);
        }

        public static string GetCachedString145()
        {
            return StringCache[145] ?? Decode(145, 1549, 6);
        }

        public static string GetCachedString146()
        {
            return StringCache[146] ?? Decode(146, 1555, 6);
        }

        public static string GetCachedString147()
        {
            return StringCache[147] ?? Decode(147, 1561, 8);
        }

        public static string GetCachedString148()
        {
            return StringCache[148] ?? Decode(148, 1569, 9);
        }

        public static string GetCachedString149()
        {
            return StringCache[149] ?? Decode(149, 1578, 10);
        }

        /// <summary>
        /// Thirty-four bytes from 1588 through 1621; slot 151 continues at 1622.
        /// </summary>
        public static string GetCachedString150()
        {
            return StringCache[150] ?? Decode(150, 1588, 34);
        }

        public static string GetCachedString151()
        {
            return StringCache[151] ?? Decode(151, 1622, 6);
        }

        public static string GetCachedString152()
        {
            return StringCache[152] ?? Decode(152, 1628, 29);
        }

        public static string GetCachedString153()
        {
            return StringCache[153] ?? Decode(153, 1657, 28);
        }

        public static string GetCachedString154()
        {
            return StringCache[154] ?? Decode(154, 1685, 17);
        }

        public static string GetCachedString155()
        {
            return StringCache[155] ?? Decode(155, 1702, 4);
        }

        public static string GetCachedString156()
        {
            return StringCache[156] ?? Decode(156, 1706, 5);
        }

        public static string GetCachedString157()
        {
            return StringCache[157] ?? Decode(157, 1711, 6);
        }

        public static string GetCachedString158()
        {
            return StringCache[158] ?? Decode(158, 1717, 27);
        }

        public static string GetCachedString159()
        {
            return StringCache[159] ?? Decode(159, 1744, 38);
        }

        /// <summary>
        /// One byte at offset 1782, sandwiched between slot 159, which ends at 1781, and slot 161
        /// at 1783.
        /// </summary>
        public static string GetCachedString160()
        {
            return StringCache[160] ?? Decode(160, 1782, 1);
        }

        public static string GetCachedString161()
        {
            return StringCache[161] ?? Decode(161, 1783, 6);
        }

        public static string GetCachedString162()
        {
            return StringCache[162] ?? Decode(162, 1789, 13);
        }

        public static string GetCachedString163()
        {
            return StringCache[163] ?? Decode(163, 1802, 7);
        }

        public static string GetCachedString164()
        {
            return StringCache[164] ?? Decode(164, 1809, 4);
        }

        public static string GetCachedString165()
        {
            return StringCache[165] ?? Decode(165, 1813, 5);
        }

        public static string GetCachedString166()
        {
            return StringCache[166] ?? Decode(166, 1818, 26);
        }

        public static string GetCachedString167()
        {
            return StringCache[167] ?? Decode(167, 1844, 6);
        }

        public static string GetCachedString168()
        {
            return StringCache[168] ?? Decode(168, 1850, 3);
        }

        public static string GetCachedString169()
        {
            return StringCache[169] ?? Decode(169, 1853, 25);
        }

        public static string GetCachedString170()
        {
            return StringCache[170] ?? Decode(170, 1878, 11);
        }

        public static string GetCachedString171()
        {
            return StringCache[171] ?? Decode(171, 1889, 3);
        }

        /// <summary>
        /// Thirty-one bytes from 1892 through 1922, so slot 173 begins at 1923.
        /// </summary>
        public static string GetCachedString172()
        {
            return StringCache[172] ?? Decode(172, 1892, 31);
        }

        public static string GetCachedString173()
        {
            return StringCache[173] ?? Decode(173, 1923, 5);
        }

        /// <summary>
        /// Slots 174, 175 and 176 are single bytes at 1928, 1929 and 1930, followed by slot 177 at
        /// 1931.
        /// </summary>
        public static string GetCachedString174()
        {
            return StringCache[174] ?? Decode(174, 1928, 1);
        }

        public static string GetCachedString175()
        {
            return StringCache[175] ?? Decode(175, 1929, 1);
        }

        public static string GetCachedString176()
        {
            return StringCache[176] ?? Decode(176, 1930, 1);
        }

        public static string GetCachedString177()
        {
            return StringCache[177] ?? Decode(177, 1931, 20);
        }

        public static string GetCachedString178()
        {
            return StringCache[178] ?? Decode(178, 1951, 35);
        }

        public static string GetCachedString179()
        {
            return StringCache[179] ?? Decode(179, 1986, 29);
        }

        public static string GetCachedString180()
        {
            return StringCache[180] ?? Decode(180, 2015, 7);
        }

        public static string GetCachedString181()
        {
            return StringCache[181] ?? Decode(181, 2022, 30);
        }

        public static string GetCachedString182()
        {
            return StringCache[182] ?? Decode(182, 2052, 5);
        }

        public static string GetCachedString183()
        {
            return StringCache[183] ?? Decode(183, 2057, 30);
        }

        public static string GetCachedString184()
        {
            return StringCache[184] ?? Decode(184, 2087, 3);
        }

        public static string GetCachedString185()
        {
            return StringCache[185] ?? Decode(185, 2090, 30);
        }

        public static string GetCachedString186()
        {
            return StringCache[186] ?? Decode(186, 2120, 8);
        }

        public static string GetCachedString187()
        {
            return StringCache[187] ?? Decode(187, 2128, 5);
        }

        /// <summary>
        /// Slots 188, 189 and 190 each read two bytes, at 2133, 2135 and 2137.
        /// </summary>
        public static string GetCachedString188()
        {
            return StringCache[188] ?? Decode(188, 2133, 2);
        }

        public static string GetCachedString189()
        {
            return StringCache[189] ?? Decode(189, 2135, 2);
        }

        public static string GetCachedString190()
        {
            return StringCache[190] ?? Decode(190, 2137, 2);
        }

        public static string GetCachedString191()
        {
            return StringCache[191] ?? Decode(191, 2139, 5);
        }

        public static string GetCachedString192()
        {
            return StringCache[192] ?? Decode(192, 2144, 5);
        }

        public static string GetCachedString193()
        {
            return StringCache[193] ?? Decode(193, 2149, 6);
        }

        public static string GetCachedString194()
        {
            return StringCache[194] ?? Decode(194, 2155, 20);
        }

        public static string GetCachedString195()
        {
            return StringCache[195] ?? Decode(195, 2175, 8);
        }

        public static string GetCachedString196()
        {
            return StringCache[196] ?? Decode(196, 2183, 12);
        }

        public static string GetCachedString197()
        {
            return StringCache[197] ?? Decode(197, 2195, 5);
        }

        public static string GetCachedString198()
        {
            return StringCache[198] ?? Decode(198, 2200, 22);
        }

        public static string GetCachedString199()
        {
            return StringCache[199] ?? Decode(199, 2222, 24);
        }

        /// <summary>
        /// Forty-seven bytes from offset 2246 run through 2292, with slot 201 starting at 2293.
        /// </summary>
        public static string GetCachedString200()
        {
            return StringCache[200] ?? Decode(200, 2246, 47);
        }

        public static string GetCachedString201()
        {
            return StringCache[201] ?? Decode(201, 2293, 36);
        }

        /// <summary>
        /// The longest slice in the table: 90 bytes from 2329 through 2418, followed by slot 203 at
        /// 2419. The index used to transform these bytes passes several multiples of 256, so its
        /// low byte wraps more than once inside this range.
        /// </summary>
        public static string GetCachedString202()
        {
            return StringCache[202] ?? Decode(202, 2329, 90);
        }

        public static string GetCachedString203()
        {
            return StringCache[203] ?? Decode(203, 2419, 4);
        }

        public static string GetCachedString204()
        {
            return StringCache[204] ?? Decode(204, 2423, 5);
        }

        public static string GetCachedString205()
        {
            return StringCache[205] ?? Decode(205, 2428, 2);
        }

        public static string GetCachedString206()
        {
            return StringCache[206] ?? Decode(206, 2430, 1);
        }

        public static string GetCachedString207()
        {
            return StringCache[207] ?? Decode(207, 2431, 4);
        }

        public static string GetCachedString208()
        {
            return StringCache[208] ?? Decode(208, 2435, 4);
        }

        public static string GetCachedString209()
        {
            return StringCache[209] ?? Decode(209, 2439, 4);
        }

        public static string GetCachedString210()
        {
            return StringCache[210] ?? Decode(210, 2443, 5);
        }

        public static string GetCachedString211()
        {
            return StringCache[211] ?? Decode(211, 2448, 4);
        }

        public static string GetCachedString212()
        {
            return StringCache[212] ?? Decode(212, 2452, 6);
        }

        /// <summary>
        /// Slots 213, 214 and 215 are single bytes at 2458, 2459 and 2460.
        /// </summary>
        public static string GetCachedString213()
        {
            return StringCache[213] ?? Decode(213, 2458, 1);
        }

        public static string GetCachedString214()
        {
            return StringCache[214] ?? Decode(214, 2459, 1);
        }

        public static string GetCachedString215()
        {
            return StringCache[215] ?? Decode(215, 2460, 1);
        }

        public static string GetCachedString216()
        {
            return StringCache[216] ?? Decode(216, 2461, 2);
        }

        public static string GetCachedString217()
        {
            return StringCache[217] ?? Decode(217, 2463, 8);
        }

        public static string GetCachedString218()
        {
            return StringCache[218] ?? Decode(218, 2471, 6);
        }

        public static string GetCachedString219()
        {
            return StringCache[219] ?? Decode(219, 2477, 7);
        }

        public static string GetCachedString220()
        {
            return StringCache[220] ?? Decode(220, 2484, 9);
        }

        public static string GetCachedString221()
        {
            return StringCache[221] ?? Decode(221, 2493, 11);
        }

        public static string GetCachedString222()
        {
            return StringCache[222] ?? Decode(222, 2504, 4);
        }

        public static string GetCachedString223()
        {
            return StringCache[223] ?? Decode(223, 2508, 2);
        }

        public static string GetCachedString224()
        {
            return StringCache[224] ?? Decode(224, 2510, 6);
        }

        public static string GetCachedString225()
        {
            return StringCache[225] ?? Decode(225, 2516, 12);
        }

        public static string GetCachedString226()
        {
            return StringCache[226] ?? Decode(226, 2528, 4);
        }

        public static string GetCachedString227()
        {
            return StringCache[227] ?? Decode(227, 2532, 6);
        }

        public static string GetCachedString228()
        {
            return StringCache[228] ?? Decode(228, 2538, 4);
        }

        /// <summary>
        /// Eighty bytes from 2542 through 2621, after which a run of one- and two-byte strings
        /// begins at 2622.
        /// </summary>
        public static string GetCachedString229()
        {
            return StringCache[229] ?? Decode(229, 2542, 80);
        }

        /// <summary>
        /// Slots 230 through 237 alternate one and two bytes: offsets 2622, 2623, 2625, 2626, 2628,
        /// 2629, 2631 and 2632.
        /// </summary>
        public static string GetCachedString230()
        {
            return StringCache[230] ?? Decode(230, 2622, 1);
        }

        public static string GetCachedString231()
        {
            return StringCache[231] ?? Decode(231, 2623, 2);
        }

        public static string GetCachedString232()
        {
            return StringCache[232] ?? Decode(232, 2625, 1);
        }

        public static string GetCachedString233()
        {
            return StringCache[233] ?? Decode(233, 2626, 2);
        }

        public static string GetCachedString234()
        {
            return StringCache[234] ?? Decode(234, 2628, 1);
        }

        public static string GetCachedString235()
        {
            return StringCache[235] ?? Decode(235, 2629, 2);
        }

        public static string GetCachedString236()
        {
            return StringCache[236] ?? Decode(236, 2631, 1);
        }

        public static string GetCachedString237()
        {
            return StringCache[237] ?? Decode(237, 2632, 2);
        }

        public static string GetCachedString238()
        {
            return StringCache[238] ?? Decode(238, 2634, 5);
        }

        public static string GetCachedString239()
        {
            return StringCache[239] ?? Decode(239, 2639, 1);
        }

        public static string GetCachedString240()
        {
            return StringCache[240] ?? Decode(240, 2640, 1);
        }

        public static string GetCachedString241()
        {
            return StringCache[241] ?? Decode(241, 2641, 6);
        }

        /// <summary>
        /// The last slot reads 24 bytes from 2647, so the table must hold at least 2671 bytes; a
        /// shorter array would make Decode throw for this slot instead of returning a string.
        /// </summary>
        public static string GetCachedString242()
        {
            return StringCache[242] ?? Decode(242, 2647, 24);
        }

        /// <summary>
        /// Runs once, before the first access to any member of this class, so the cache exists and
        /// every byte is transformed before any accessor can call Decode. If it throws, the type
        /// cannot be used and later accesses fail with a type initialization error.
        /// </summary>
        static StringTable()
        {
            // Allocated with one entry per accessor and all slots null, so the first call to any
            // accessor goes through Decode.
            StringCache = new string[243];
            // The literal holds every byte in transformed form; a slice only becomes readable
            // UTF-8 after the loop below, so Decode must not run on the literal as written.
            EncodedBytes = new byte[]
            {
                193, 206, 216, 221, 142, 143, 131, 141, 208, 198, 208, 205, 199, 196, 193, 193,
                154, 155, 151, 153, 223, 219, 216, 216, 214, 147, 144, 158, 150, 197, 209, 216,
                229, 253, 237, 237, 174, 172, 182, 183, 195, 241, 227, 233, 239, 211, 235, 234,
                246, 187, 217, 254, 251, 241, 232, 220, 224, 240, 248, 248, 194, 248, 251, 249,
                190, 146, 152, 140, 170, 138, 138, 132, 140, 138, 148, 136, 137, 137, 160, 128,
                156, 146, 150, 144, 138, 150, 147, 147, 187, 151, 190, 158, 146, 146, 189, 145,
                131, 191, 173, 164, 135, 161, 168, 168, 186, 138, 174, 177, 179, 179, 140, 164,
                169, 179, 248, 152, 172, 188, 180, 180, 134, 188, 191, 189, 246, 150, 179, 176,
                68, 95, 18, 9, 111, 93, 79, 69, 75, 119, 79, 78, 74, 7, 101, 66,
                95, 85, 76, 3, 30, 89, 80, 92, 70, 71, 85, 95, 119, 69, 87, 93,
                99, 95, 103, 102, 98, 110, 107, 104, 108, 119, 65, 115, 101, 111, 109, 81,
                117, 116, 116, 57, 95, 120, 121, 115, 102, 41, 48, 99, 115, 122, 123, 99,
                15, 79, 1, 7, 64, 26, 2, 6, 12, 12, 23, 15, 70, 8, 20, 69,
                20, 20, 28, 28, 94, 69, 92, 15, 23, 21, 21, 3, 19, 25, 23, 16,
                106, 107, 38, 38, 58, 111, 42, 34, 55, 45, 36, 50, 39, 42, 33, 34,
                63, 52, 53, 60, 42, 45, 37, 50, 34, 50, 34, 54, 37, 106, 61, 59,
                195, 197, 216, 220, 218, 143, 150, 141, 133, 132, 128, 200, 213, 135, 202, 202,
                206, 155, 217, 153, 217, 202, 213, 217, 136, 147, 223, 211, 220, 210, 215, 193,
                170, 171, 230, 230, 250, 175, 234, 226, 247, 237, 228, 161, 239, 233, 164, 241,
                242, 254, 184, 253, 241, 252, 233, 240, 247, 253, 228, 177, 254, 246, 231, 181,
                132, 132, 200, 142, 139, 128, 129, 136, 150, 145, 153, 219, 198, 138, 129, 150,
                146, 158, 139, 217, 159, 141, 153, 221, 156, 156, 132, 209, 133, 130, 132, 133,
                165, 185, 188, 172, 170, 239, 173, 190, 226, 170, 174, 177, 179, 179, 183, 229,
                179, 181, 248, 175, 238, 255, 244, 168, 161, 182, 240, 162, 163, 165, 178, 180,
                73, 78, 91, 5, 14, 95, 67, 65, 91, 80, 85, 83, 64, 70, 71, 64,
                73, 27, 87, 75, 30, 92, 73, 79, 68, 86, 67, 24, 95, 89, 14, 25,
                105, 100, 125, 103, 122, 110, 126, 104, 99, 117, 111, 109, 115, 106, 97, 105,
                127, 117, 127, 109, 118, 125, 126, 114, 106, 76, 103, 115, 116, 120, 108, 74,
                14, 9, 10, 6, 22, 48, 4, 6, 11, 13, 4, 15, 9, 3, 1, 22,
                23, 26, 0, 38, 26, 26, 12, 9, 26, 30, 25, 31, 41, 4, 4, 20,
                41, 34, 38, 46, 116, 111, 45, 63, 37, 99, 96, 44, 47, 52, 55, 44,
                52, 60, 124, 41, 112, 101, 124, 40, 60, 56, 62, 62, 33, 57, 116, 37,
                203, 217, 201, 196, 142, 139, 202, 223, 195, 206, 197, 143, 192, 213, 197, 200,
                223, 149, 130, 153, 203, 209, 215, 211, 221, 196, 222, 145, 208, 197, 213, 216,
                239, 171, 254, 232, 252, 175, 172, 228, 241, 163, 238, 238, 242, 167, 234, 240,
                247, 254, 234, 240, 253, 191, 180, 186, 181, 186, 180, 244, 238, 231, 230, 181,
                143, 147, 152, 155, 139, 156, 159, 132, 141, 141, 218, 193, 198, 143, 133, 150,
                218, 154, 150, 217, 139, 145, 143, 136, 130, 131, 159, 131, 130, 146, 144, 213,
                188, 170, 164, 188, 171, 173, 163, 162, 174, 166, 161, 175, 181, 179, 182, 172,
                180, 188, 170, 188, 189, 171, 189, 179, 181, 191, 181, 178, 191, 165, 183, 185,
                79, 89, 71, 93, 79, 91, 73, 93, 77, 79, 89, 70, 73, 73, 75, 80,
                78, 87, 81, 87, 91, 90, 68, 73, 64, 70, 84, 84, 90, 94, 90, 80,
                109, 121, 97, 109, 98, 96, 106, 121, 114, 106, 112, 100, 107, 104, 114, 96,
                124, 122, 123, 124, 65, 121, 110, 124, 127, 118, 99, 102, 115, 114, 100, 74,
                24, 14, 11, 29, 10, 6, 26, 4, 6, 6, 63, 7, 7, 4, 1, 1,
                19, 13, 17, 29, 27, 32, 31, 8, 0, 5, 21, 30, 16, 17, 7, 16,
                62, 20, 43, 60, 60, 57, 41, 44, 48, 49, 33, 56, 25, 43, 45, 43,
                63, 58, 42, 41, 50, 62, 40, 56, 33, 63, 57, 50, 51, 36, 32, 52,
                201, 192, 219, 202, 207, 195, 201, 207, 205, 219, 208, 192, 200, 194, 200, 204,
                192, 222, 218, 214, 209, 211, 217, 220, 220, 236, 197, 223, 223, 216, 218, 215,
                229, 228, 228, 236, 239, 225, 211, 233, 235, 229, 230, 228, 244, 226, 234, 230,
                255, 253, 234, 248, 243, 250, 250, 252, 241, 246, 243, 228, 228, 225, 241, 230,
                130, 138, 152, 140, 136, 157, 141, 128, 135, 144, 131, 148, 148, 145, 129, 150,
                137, 148, 148, 144, 154, 157, 157, 142, 151, 128, 159, 157, 159, 147, 135, 134,
                191, 169, 188, 187, 175, 172, 184, 162, 178, 227, 224, 169, 167, 180, 228, 171,
                181, 251, 177, 180, 174, 179, 185, 176, 183, 189, 164, 176, 162, 190, 187, 187,
                79, 83, 88, 76, 77, 91, 73, 73, 2, 69, 82, 64, 75, 66, 87, 75,
                85, 27, 72, 85, 95, 81, 93, 79, 18, 85, 81, 82, 83, 23, 82, 90,
                127, 101, 108, 41, 103, 97, 44, 121, 106, 102, 32, 104, 104, 119, 113, 113,
                58, 51, 110, 41, 62, 113, 121, 120, 118, 96, 48, 97, 122, 118, 122, 116,
                24, 75, 14, 8, 13, 10, 31, 68, 1, 6, 14, 21, 3, 21, 1, 29,
                10, 30, 27, 13, 27, 27, 92, 28, 82, 21, 2, 16, 27, 18, 78, 85,
                106, 47, 33, 63, 39, 60, 37, 34, 44, 48, 96, 40, 53, 103, 48, 42,
                53, 123, 53, 56, 48, 38, 124, 117, 63, 50, 40, 113, 99, 103, 100, 101,
                131, 144, 136, 192, 192, 204, 222, 200, 195, 208, 197, 129, 210, 207, 193, 133,
                201, 203, 217, 218, 215, 209, 219, 206, 198, 210, 194, 197, 211, 217, 208, 143,
                170, 232, 231, 252, 224, 251, 172, 173, 235, 240, 160, 245, 233, 232, 164, 232,
                251, 245, 225, 185, 182, 242, 253, 229, 178, 166, 160, 161, 166, 190, 251, 231,
                131, 140, 129, 135, 143, 151, 133, 158, 145, 147, 129, 130, 143, 137, 131, 223,
                218, 159, 145, 143, 151, 155, 153, 162, 148, 146, 147, 148, 214, 153, 145, 144,
                174, 184, 232, 186, 190, 174, 175, 164, 172, 164, 224, 255, 230, 247, 228, 170,
                168, 251, 187, 182, 171, 177, 168, 253, 236, 243, 224, 164, 185, 177, 178, 166,
                79, 95, 73, 69, 71, 72, 66, 68, 76, 64, 76, 84, 66, 66, 123, 64,
                84, 95, 75, 3, 30, 91, 85, 75, 91, 87, 85, 110, 85, 66, 70, 67,
                111, 43, 102, 108, 107, 107, 127, 45, 113, 115, 97, 98, 111, 105, 99, 37,
                36, 59, 40, 57, 113, 109, 60, 126, 125, 102, 126, 101, 54, 41, 52, 37,
                80, 75, 11, 28, 28, 25, 9, 77, 17, 11, 15, 19, 18, 2, 22, 69,
                14, 19, 25, 23, 94, 11, 20, 24, 82, 0, 0, 16, 21, 30, 26, 18,
                102, 107, 38, 38, 110, 41, 62, 44, 47, 38, 51, 97, 34, 46, 50, 44,
                41, 50, 55, 55, 45, 127, 53, 46, 114, 39, 63, 62, 118, 58, 53, 59,
                211, 139, 128, 196, 207, 215, 140, 152, 146, 147, 144, 136, 211, 248, 215, 213,
                219, 216, 209, 215, 217, 202, 227, 222, 221, 198, 222, 197, 195, 232, 219, 211,
                236, 248, 237, 253, 248, 208, 255, 253, 227, 224, 233, 239, 225, 241, 219, 230,
                245, 238, 246, 237, 232, 192, 243, 251, 244, 224, 245, 229, 172, 183, 243, 231,
                131, 143, 200, 134, 136, 207, 148, 205, 139, 144, 192, 149, 137, 136, 196, 137,
                155, 137, 159, 156, 222, 215, 145, 156, 138, 211, 194, 193, 198, 199, 196, 220,
                165, 190, 188, 165, 167, 161, 169, 247, 226, 176, 175, 173, 175, 163, 228, 173,
                187, 168, 248, 183, 177, 255, 180, 178, 160, 186, 170, 190, 184, 163, 181, 185,
                10, 91, 68, 72, 64, 78, 94, 13, 68, 66, 67, 68, 71, 73, 71, 77,
                85, 73, 76, 81, 87, 92, 87, 83, 87, 64, 67, 85, 83, 71, 64, 93,
                110, 110, 120, 125, 102, 80, 105, 99, 102, 119, 97, 113, 99, 117, 91, 99,
                104, 116, 117, 113, 123, 118, 123, 117, 102, 103, 121, 125, 98, 101, 123, 97,
                11, 31, 1, 6, 0, 85, 76, 29, 14, 2, 20, 4, 70, 71, 12, 4,
                9, 91, 25, 89, 4, 26, 14, 18, 82, 23, 25, 28, 19, 25, 7, 28,
                37, 37, 104, 40, 32, 43, 108, 58, 35, 48, 96, 50, 45, 46, 52, 53,
                63, 63, 120, 58, 49, 42, 48, 57, 114, 61, 63, 37, 118, 53, 49, 117,
                207, 211, 220, 219, 219, 203, 201, 201, 213, 202, 196, 213, 206, 157, 132, 199,
                213, 195, 152, 218, 209, 205, 210, 216, 192, 215, 217, 194, 194, 214, 218, 214,
                239, 239, 225, 251, 235, 236, 248, 228, 237, 237, 226, 238, 242, 239, 219, 246,
                243, 255, 253, 234, 164, 191, 243, 237, 247, 253, 176, 242, 227, 229, 226, 240,
                202, 142, 144, 157, 156, 154, 136, 136, 134, 195, 129, 146, 198, 134, 196, 150,
                143, 137, 158, 152, 157, 154, 146, 146, 128, 158, 145, 157, 204, 215, 151, 128,
                184, 189, 173, 233, 173, 160, 185, 161, 166, 227, 174, 174, 178, 231, 166, 160,
                250, 190, 160, 173, 172, 170, 184, 184, 182, 233, 240, 183, 183, 180, 177, 245,
                73, 68, 93, 69, 74, 15, 66, 66, 86, 3, 66, 68, 6, 66, 92, 81,
                72, 78, 92, 92, 90, 5, 28, 94, 83, 93, 94, 94, 66, 23, 81, 77,
                126, 121, 125, 109, 107, 47, 127, 100, 102, 102, 114, 110, 115, 105, 96, 108,
                116, 108, 121, 107, 122, 37, 60, 114, 116, 117, 99, 116, 98, 55, 114, 116,
                3, 7, 13, 13, 78, 9, 3, 31, 66, 2, 64, 2, 19, 21, 18, 0,
                64, 91, 20, 22, 24, 11, 92, 19, 23, 22, 20, 2, 86, 22, 0, 85,
                38, 46, 41, 58, 58, 111, 56, 58, 45, 99, 35, 52, 52, 49, 33, 54,
                122, 115, 63, 54, 42, 127, 117, 62, 62, 60, 35, 52, 50, 109, 116, 57,
                197, 205, 220, 137, 200, 206, 197, 193, 199, 199, 211, 212, 212, 193, 197, 198,
                223, 215, 221, 223, 202, 205, 213, 218, 218, 199, 138, 145, 197, 192, 209, 208,
                250, 171, 238, 232, 231, 227, 233, 233, 162, 229, 239, 243, 166, 230, 164, 230,
                239, 233, 238, 252, 236, 254, 248, 244, 231, 224, 243, 240, 230, 173, 180, 229,
                131, 155, 141, 201, 136, 142, 133, 129, 135, 135, 192, 135, 137, 149, 196, 132,
                218, 152, 141, 139, 136, 154, 158, 146, 134, 135, 159, 156, 169, 155, 145, 147,
                190, 172, 169, 185, 238, 191, 173, 163, 167, 175, 179, 225, 175, 180, 228, 177,
                181, 180, 248, 180, 191, 177, 165, 253, 250, 190, 177, 169, 246, 229, 228, 229,
                26, 27, 1, 79, 79, 76, 73, 94, 91, 89, 86, 27, 6, 68, 75, 80,
                84, 79, 24, 84, 75, 76, 72, 29, 80, 86, 16, 15, 11, 23, 5, 15,
                42, 106, 122, 123, 111, 118, 44, 121, 109, 108, 32, 109, 103, 117, 99, 96,
                58, 51, 117, 120, 102, 63, 46, 45, 34, 35, 32, 49, 127, 99, 113, 120,
                25, 66, 72, 26, 11, 10, 8, 30, 66, 10, 19, 65, 18, 8, 11, 69,
                23, 26, 22, 0, 94, 87, 17, 28, 10, 83, 69, 65, 70, 71, 93, 79,
                106, 56, 45, 44, 42, 111, 108, 58, 35, 48, 96, 47, 41, 51, 100, 51,
                59, 55, 49, 61, 126, 62, 50, 57, 114, 36, 49, 34, 118, 36, 63, 60,
                218, 219, 205, 205, 221, 198, 200, 200, 209, 131, 204, 196, 208, 194, 200, 214,
                154, 210, 203, 153, 202, 208, 211, 157, 223, 210, 222, 200, 150, 159, 217, 212,
                242, 171, 189, 185, 190, 191, 165, 173, 250, 163, 160, 232, 242, 226, 233, 246,
                186, 242, 235, 185, 234, 240, 243, 189, 255, 242, 254, 232, 182, 191, 249, 244,
                146, 203, 218, 217, 222, 223, 220, 196, 150, 140, 191, 135, 148, 134, 137, 128,
                137, 139, 153, 154, 155, 155, 132, 153, 139, 151, 138, 144, 148, 152, 129, 129,
                171, 165, 175, 165, 171, 169, 173, 174, 182, 172, 178, 251, 230, 161, 165, 166,
                174, 180, 170, 249, 179, 170, 175, 169, 242, 177, 181, 241, 232, 247, 228, 239,
                10, 88, 75, 72, 66, 74, 12, 13, 74, 66, 68, 1, 64, 70, 71, 81,
                85, 73, 24, 9, 16, 28, 31, 30, 18, 82, 94, 85, 22, 64, 85, 70,
                42, 103, 109, 111, 122, 47, 121, 99, 113, 96, 97, 109, 99, 99, 102, 106,
                117, 119, 125, 120, 112, 64, 105, 115, 123, 124, 126, 43, 54, 121, 123, 53,
                25, 4, 4, 0, 10, 28, 14, 2, 13, 15, 5, 0, 8, 56, 17, 11,
                19, 20, 22, 89, 24, 30, 21, 17, 23, 23, 75, 81, 31, 25, 4, 0,
                62, 56, 104, 59, 43, 59, 57, 63, 44, 38, 36, 97, 51, 41, 39, 45,
                59, 53, 63, 60, 58, 61, 51, 50, 62, 54, 49, 63, 9, 51, 61, 51,
                204, 206, 218, 204, 192, 204, 201, 151, 130, 205, 207, 129, 213, 200, 200, 204,
                222, 200, 152, 205, 209, 159, 223, 200, 198, 209, 223, 222, 218, 210, 213, 219,
                213, 239, 225, 239, 232, 234, 254, 232, 236, 224, 229, 161, 224, 230, 237, 233,
                255, 255, 184, 177, 253, 234, 232, 233, 247, 225, 227, 177, 251, 246, 237, 181,
                132, 132, 156, 201, 135, 129, 152, 136, 144, 144, 133, 130, 146, 199, 144, 141,
                159, 219, 139, 150, 146, 150, 152, 212, 201, 211, 153, 159, 134, 130, 128, 134,
                234, 185, 173, 189, 187, 189, 162, 168, 166, 227, 181, 175, 165, 175, 165, 171,
                189, 190, 188, 180, 187, 172, 180, 178, 166, 187, 181, 163, 191, 179, 139, 178,
                95, 66, 76, 91, 65, 67, 73, 89, 91, 83, 69, 77, 71, 94, 65, 87,
                84, 90, 85, 92, 92, 93, 83, 69, 109, 94, 71, 85, 94, 77, 4, 89,
                111, 101, 111, 125, 102, 80, 97, 125, 110, 98, 110, 96, 116, 102, 118, 96,
                123, 68, 117, 43, 104, 112, 112, 104, 127, 118, 79, 124, 37, 120, 102, 124,
                15, 5, 28, 8, 26, 6, 3, 3, 6, 12, 23, 15, 19, 23, 23, 12,
                0, 30, 39, 20, 14, 19, 29, 19, 19, 1, 47, 23, 23, 20, 17, 6,
                63, 37, 33, 61, 39, 33, 60, 56, 54, 48, 46, 46, 50, 34, 22, 32,
                60, 62, 42, 60, 48, 60, 57, 125, 59, 61, 32, 36, 34, 36, 116, 55,
                211, 139, 143, 192, 202, 136, 140, 218, 203, 215, 200, 129, 210, 207, 193, 133,
                214, 210, 203, 205, 219, 219, 156, 154, 213, 198, 217, 213, 145, 151, 213, 219,
                238, 171, 175, 251, 225, 227, 233, 170, 172, 163, 211, 232, 252, 226, 247, 165,
                251, 233, 253, 185, 247, 241, 188, 240, 247, 231, 226, 244, 229, 185, 218, 219,
                175, 174, 187, 172, 189, 188, 187, 186, 172, 180, 137, 143, 130, 130, 156, 206,
                192, 219, 141, 138, 155, 140, 220, 221, 144, 134, 132, 209, 159, 132, 212, 155,
                165, 191, 232, 185, 171, 189, 225, 164, 172, 176, 180, 160, 168, 164, 161
            };
            // Covers the whole array, so every position is transformed exactly once. Running this
            // loop a second time would apply the same XOR again and undo it.
            for (int i = 0; i < EncodedBytes.Length; i++)
            {
                // XOR with the int index and then with the mask, truncated to a byte, so only the
                // low eight bits of the index take effect. For example, at index 300 the index
                // contributes 300 AND 255, which is 44, the same as at index 44. Because XOR is
                // its own inverse, the literal had to be stored with this same transform already
                // applied.
                EncodedBytes[i] = (byte) (((EncodedBytes[i] ^ i) ^ 0xaa));
            }
        }

        /// <summary>
        /// Called only after an accessor has found a null slot. The accessor passes its own number
        /// as both the cache slot and this index, plus the fixed byte range. The value is
        /// converted, stored and returned in that order.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            // Converts exactly length bytes starting at offset as UTF-8. A range running past the
            // array end throws before the next line runs, so the slot stays null and a later call
            // will try again.
            string value = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            // Writes into the slot the accessor tested, so that later calls return this same
            // string. If two threads miss the same slot at once, both convert it and the second
            // write replaces the first with an equal string.
            StringCache[index] = value;
            // Returns the string just stored, so the first call and all cached calls give equal
            // content for the slot.
            return value;
        }
    }
}
