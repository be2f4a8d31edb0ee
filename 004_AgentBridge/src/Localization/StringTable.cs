using System.Text;
using System.Runtime.InteropServices;

namespace Localization
{
    /// <summary>
    /// Hands out strings by fixed id, one getter per id. Each string lives in its own byte range of
    /// EncodedData. The ranges are packed back to back in id order: each offset is the previous
    /// offset plus the previous length, starting at 0 and ending at 8083 + 23 = 8106. So
    /// EncodedData needs at least 8106 bytes, and Cache needs at least 374 slots (ids 0 through
    /// 373).
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// Must be assigned before the first getter whose slot is still empty. A null array makes
        /// Encoding.UTF8.GetString throw ArgumentNullException. An array shorter than offset +
        /// length throws ArgumentOutOfRangeException for that id. Replacing the array later leaves
        /// already cached strings as they are, so they keep the text decoded from the old bytes.
        /// </summary>
        internal static byte[] EncodedData;
        /// <summary>
        /// One slot per id, where null means not decoded yet. It must be non-null before any getter
        /// runs, because every getter indexes it first. With fewer than 374 entries, the higher ids
        /// throw IndexOutOfRangeException. Setting a slot back to null makes that id decode again
        /// on its next request.
        /// </summary>
        internal static string[] Cache;

        /// <summary>
        /// Decodes one range and stores it under id. The caller must pass the same number as the
        /// slot it checked. If the two differed, the checked slot would stay null and decode on
        /// every call, and some other id's slot would be overwritten. Nothing is locked here. Two
        /// threads asking for the same empty slot can both decode it, and the later write replaces
        /// the earlier one with an equal string. Both callers get the same text, though not
        /// necessarily the same instance.
        /// </summary>
        static string DecodeString(int id, int offset, int length)
        {
            // length counts bytes, not characters. A character that takes more than one byte in
            // UTF-8 makes the result shorter than length. Bytes that are not valid UTF-8 come back
            // as U+FFFD rather than raising an exception, because Encoding.UTF8 uses a replacement
            // fallback. That includes a multi-byte sequence cut by a range boundary.
            string value = Encoding.UTF8.GetString(EncodedData, offset, length);
            // The value is stored before returning so the getter's ?? finds it next time.
            // GetString never returns null, so a filled slot is not decoded again unless it is
            // reset to null.
            Cache[id] = value;
            return value;
        }

        /// <summary>
        /// Id 0 opens the block at offset 0 and covers bytes 0 through 155.
        /// </summary>
        public static string GetString0()
        {
            // Cache[0] is read first, and DecodeString runs only when that slot is null. This lets
            // the decode happen on the first request alone, and every getter below follows the
            // same pattern.
            return Cache[0] ?? DecodeString(0, 0, 156);
        }

        /// <summary>
        /// Offset 156 is 0 + 156, the end of id 0. Every later offset is derived the same way.
        /// Changing the length of one string therefore shifts the offsets of all ids after it, and
        /// each of those getters must change with it.
        /// </summary>
        public static string GetString1()
        {
            return Cache[1] ?? DecodeString(1, 156, 60);
        }

        public static string GetString2()
        {
            return Cache[2] ?? DecodeString(2, 216, 29);
        }

        public static string GetString3()
        {
            return Cache[3] ?? DecodeString(3, 245, 28);
        }

        public static string GetString4()
        {
            return Cache[4] ?? DecodeString(4, 273, 27);
        }

        public static string GetString5()
        {
            return Cache[5] ?? DecodeString(5, 300, 137);
        }

        public static string GetString6()
        {
            return Cache[6] ?? DecodeString(6, 437, 31);
        }

        public static string GetString7()
        {
            return Cache[7] ?? DecodeString(7, 468, 30);
        }

        public static string GetString8()
        {
            return Cache[8] ?? DecodeString(8, 498, 123);
        }

        public static string GetString9()
        {
            return Cache[9] ?? DecodeString(9, 621, 155);
        }

        public static string GetString10()
        {
            return Cache[10] ?? DecodeString(10, 776, 48);
        }

        public static string GetString11()
        {
            return Cache[11] ?? DecodeString(11, 824, 68);
        }

        public static string GetString12()
        {
            return Cache[12] ?? DecodeString(12, 892, 83);
        }

        public static string GetString13()
        {
            return Cache[13] ?? DecodeString(13, 975, 114);
        }

        public static string GetString14()
        {
            return Cache[14] ?? DecodeString(14, 1089, 61);
        }

        public static string GetString15()
        {
            return Cache[15] ?? DecodeString(15, 1150, 35);
        }

        public static string GetString16()
        {
            return Cache[16] ?? DecodeString(16, 1185, 20);
        }

        public static string GetString17()
        {
            return Cache[17] ?? DecodeString(17, 1205, 18);
        }

        public static string GetString18()
        {
            return Cache[18] ?? DecodeString(18, 1223, 17);
        }

        public static string GetString19()
        {
            return Cache[19] ?? DecodeString(19, 1240, 29);
        }

        public static string GetString20()
        {
            return Cache[20] ?? DecodeString(20, 1269, 61);
        }

        /// <summary>
        /// Longest range in the table: 239 bytes, covering 1330 through 1568. The next id starts at
        /// 1330 + 239 = 1569.
        /// </summary>
        public static string GetString21()
        {
            return Cache[21] ?? DecodeString(21, 1330, 239);
        }

        public static string GetString22()
        {
            return Cache[22] ?? DecodeString(22, 1569, 44);
        }

        public static string GetString23()
        {
            return Cache[23] ?? DecodeString(23, 1613, 138);
        }

        public static string GetString24()
        {
            return Cache[24] ?? DecodeString(24, 1751, 81);
        }

        public static string GetString25()
        {
            return Cache[25] ?? DecodeString(25, 1832, 75);
        }

        public static string GetString26()
        {
            return Cache[26] ?? DecodeString(26, 1907, 75);
        }

        public static string GetString27()
        {
            return Cache[27] ?? DecodeString(27, 1982, 162);
        }

        public static string GetString28()
        {
            return Cache[28] ?? DecodeString(28, 2144, 67);
        }

        public static string GetString29()
        {
            return Cache[29] ?? DecodeString(29, 2211, 105);
        }

        public static string GetString30()
        {
            return Cache[30] ?? DecodeString(30, 2316, 39);
        }

        public static string GetString31()
        {
            return Cache[31] ?? DecodeString(31, 2355, 19);
        }

        public static string GetString32()
        {
            return Cache[32] ?? DecodeString(32, 2374, 218);
        }

        public static string GetString33()
        {
            return Cache[33] ?? DecodeString(33, 2592, 51);
        }

        public static string GetString34()
        {
            return Cache[34] ?? DecodeString(34, 2643, 37);
        }

        public static string GetString35()
        {
            return Cache[35] ?? DecodeString(35, 2680, 15);
        }

        public static string GetString36()
        {
            return Cache[36] ?? DecodeString(36, 2695, 32);
        }

        public static string GetString37()
        {
            return Cache[37] ?? DecodeString(37, 2727, 63);
        }

        public static string GetString38()
        {
            return Cache[38] ?? DecodeString(38, 2790, 28);
        }

        public static string GetString39()
        {
            return Cache[39] ?? DecodeString(39, 2818, 16);
        }

        public static string GetString40()
        {
            return Cache[40] ?? DecodeString(40, 2834, 48);
        }

        public static string GetString41()
        {
            return Cache[41] ?? DecodeString(41, 2882, 18);
        }

        public static string GetString42()
        {
            return Cache[42] ?? DecodeString(42, 2900, 28);
        }

        public static string GetString43()
        {
            return Cache[43] ?? DecodeString(43, 2928, 32);
        }

        public static string GetString44()
        {
            return Cache[44] ?? DecodeString(44, 2960, 9);
        }

        public static string GetString45()
        {
            return Cache[45] ?? DecodeString(45, 2969, 9);
        }

        public static string GetString46()
        {
            return Cache[46] ?? DecodeString(46, 2978, 14);
        }

        /// <summary>
        /// A zero length decodes to an empty string. It is not null, so it is cached on the first
        /// call like any other value. A zero-length range consumes no bytes, which is why id 48
        /// starts at this same offset.
        /// </summary>
        public static string GetString47()
        {
            return Cache[47] ?? DecodeString(47, 2992, 0);
        }

        /// <summary>
        /// Starts at 2992, the same as id 47, because 2992 + 0 = 2992. The two ranges do not
        /// overlap.
        /// </summary>
        public static string GetString48()
        {
            return Cache[48] ?? DecodeString(48, 2992, 18);
        }

        public static string GetString49()
        {
            return Cache[49] ?? DecodeString(49, 3010, 23);
        }

        public static string GetString50()
        {
            return Cache[50] ?? DecodeString(50, 3033, 20);
        }

        public static string GetString51()
        {
            return Cache[51] ?? DecodeString(51, 3053, 8);
        }

        public static string GetString52()
        {
            return Cache[52] ?? DecodeString(52, 3061, 6);
        }

        public static string GetString53()
        {
            return Cache[53] ?? DecodeString(53, 3067, 24);
        }

        public static string GetString54()
        {
            return Cache[54] ?? DecodeString(54, 3091, 17);
        }

        public static string GetString55()
        {
            return Cache[55] ?? DecodeString(55, 3108, 10);
        }

        public static string GetString56()
        {
            return Cache[56] ?? DecodeString(56, 3118, 48);
        }

        public static string GetString57()
        {
            return Cache[57] ?? DecodeString(57, 3166, 113);
        }

        public static string GetString58()
        {
            return Cache[58] ?? DecodeString(58, 3279, 15);
        }

        public static string GetString59()
        {
            return Cache[59] ?? DecodeString(59, 3294, 3);
        }

        public static string GetString60()
        {
            return Cache[60] ?? DecodeString(60, 3297, 10);
        }

        public static string GetString61()
        {
            return Cache[61] ?? DecodeString(61, 3307, 17);
        }

        public static string GetString62()
        {
            return Cache[62] ?? DecodeString(62, 3324, 8);
        }

        public static string GetString63()
        {
            return Cache[63] ?? DecodeString(63, 3332, 10);
        }

        public static string GetString64()
        {
            return Cache[64] ?? DecodeString(64, 3342, 14);
        }

        public static string GetString65()
        {
            return Cache[65] ?? DecodeString(65, 3356, 13);
        }

        public static string GetString66()
        {
            return Cache[66] ?? DecodeString(66, 3369, 13);
        }

        public static string GetString67()
        {
            return Cache[67] ?? DecodeString(67, 3382, 12);
        }

        public static string GetString68()
        {
            return Cache[68] ?? DecodeString(68, 3394, 16);
        }

        public static string GetString69()
        {
            return Cache[69] ?? DecodeString(69, 3410, 5);
        }

        public static string GetString70()
        {
            return Cache[70] ?? DecodeString(70, 3415, 35);
        }

        public static string GetString71()
        {
            return Cache[71] ?? DecodeString(71, 3450, 19);
        }

        public static string GetString72()
        {
            return Cache[72] ?? DecodeString(72, 3469, 70);
        }

        public static string GetString73()
        {
            return Cache[73] ?? DecodeString(73, 3539, 35);
        }

        public static string GetString74()
        {
            return Cache[74] ?? DecodeString(74, 3574, 19);
        }

        public static string GetString75()
        {
            return Cache[75] ?? DecodeString(75, 3593, 98);
        }

        public static string GetString76()
        {
            return Cache[76] ?? DecodeString(76, 3691, 7);
        }

        /// <summary>
        /// One byte. In valid UTF-8 a lone byte can only be a character below U+0080, and any other
        /// value decodes to U+FFFD. The same holds for the other one-byte ids: 121, 151, 158, 167,
        /// 183, 219, 229 and 365.
        /// </summary>
        public static string GetString77()
        {
            return Cache[77] ?? DecodeString(77, 3698, 1);
        }

        public static string GetString78()
        {
            return Cache[78] ?? DecodeString(78, 3699, 15);
        }

        public static string GetString79()
        {
            return Cache[79] ?? DecodeString(79, 3714, 3);
        }

        public static string GetString80()
        {
            return Cache[80] ?? DecodeString(80, 3717, 10);
        }

        public static string GetString81()
        {
            return Cache[81] ?? DecodeString(81, 3727, 20);
        }

        public static string GetString82()
        {
            return Cache[82] ?? DecodeString(82, 3747, 42);
        }

        public static string GetString83()
        {
            return Cache[83] ?? DecodeString(83, 3789, 26);
        }

        public static string GetString84()
        {
            return Cache[84] ?? DecodeString(84, 3815, 16);
        }

        public static string GetString85()
        {
            return Cache[85] ?? DecodeString(85, 3831, 31);
        }

        public static string GetString86()
        {
            return Cache[86] ?? DecodeString(86, 3862, 67);
        }

        public static string GetString87()
        {
            return Cache[87] ?? DecodeString(87, 3929, 104);
        }

        public static string GetString88()
        {
            return Cache[88] ?? DecodeString(88, 4033, 44);
        }

        public static string GetString89()
        {
            return Cache[89] ?? DecodeString(89, 4077, 33);
        }

        public static string GetString90()
        {
            return Cache[90] ?? DecodeString(90, 4110, 5);
        }

        public static string GetString91()
        {
            return Cache[91] ?? DecodeString(91, 4115, 18);
        }

        public static string GetString92()
        {
            return Cache[92] ?? DecodeString(92, 4133, 33);
        }

        public static string GetString93()
        {
            return Cache[93] ?? DecodeString(93, 4166, 16);
        }

        public static string GetString94()
        {
            return Cache[94] ?? DecodeString(94, 4182, 5);
        }

        public static string GetString95()
        {
            return Cache[95] ?? DecodeString(95, 4187, 8);
        }

        public static string GetString96()
        {
            return Cache[96] ?? DecodeString(96, 4195, 5);
        }

        public static string GetString97()
        {
            return Cache[97] ?? DecodeString(97, 4200, 4);
        }

        public static string GetString98()
        {
            return Cache[98] ?? DecodeString(98, 4204, 4);
        }

        public static string GetString99()
        {
            return Cache[99] ?? DecodeString(99, 4208, 12);
        }

        public static string GetString100()
        {
            return Cache[100] ?? DecodeString(100, 4220, 13);
        }

        public static string GetString101()
        {
            return Cache[101] ?? DecodeString(101, 4233, 27);
        }

        public static string GetString102()
        {
            return Cache[102] ?? DecodeString(102, 4260, 52);
        }

        public static string GetString103()
        {
            return Cache[103] ?? DecodeString(103, 4312, 4);
        }

        public static string GetString104()
        {
            return Cache[104] ?? DecodeString(104, 4316, 21);
        }

        public static string GetString105()
        {
            return Cache[105] ?? DecodeString(105, 4337, 78);
        }

        public static string GetString106()
        {
            return Cache[106] ?? DecodeString(106, 4415, 62);
        }

        public static string GetString107()
        {
            return Cache[107] ?? DecodeString(107, 4477, 48);
        }

        public static string GetString108()
        {
            return Cache[108] ?? DecodeString(108, 4525, 25);
        }

        public static string GetString109()
        {
            return Cache[109] ?? DecodeString(109, 4550, 31);
        }

        public static string GetString110()
        {
            return Cache[110] ?? DecodeString(110, 4581, 16);
        }

        public static string GetString111()
        {
            return Cache[111] ?? DecodeString(111, 4597, 3);
        }

        public static string GetString112()
        {
            return Cache[112] ?? DecodeString(112, 4600, 10);
        }

        public static string GetString113()
        {
            return Cache[113] ?? DecodeString(113, 4610, 9);
        }

        public static string GetString114()
        {
            return Cache[114] ?? DecodeString(114, 4619, 4);
        }

        public static string GetString115()
        {
            return Cache[115] ?? DecodeString(115, 4623, 3);
        }

        public static string GetString116()
        {
            return Cache[116] ?? DecodeString(116, 4626, 5);
        }

        public static string GetString117()
        {
            return Cache[117] ?? DecodeString(117, 4631, 11);
        }

        public static string GetString118()
        {
            return Cache[118] ?? DecodeString(118, 4642, 22);
        }

        public static string GetString119()
        {
            return Cache[119] ?? DecodeString(119, 4664, 25);
        }

        public static string GetString120()
        {
            return Cache[120] ?? DecodeString(120, 4689, 2);
        }

        public static string GetString121()
        {
            return Cache[121] ?? DecodeString(121, 4691, 1);
        }

        public static string GetString122()
        {
            return Cache[122] ?? DecodeString(122, 4692, 14);
        }

        public static string GetString123()
        {
            return Cache[123] ?? DecodeString(123, 4706, 30);
        }

        public static string GetString124()
        {
            return Cache[124] ?? DecodeString(124, 4736, 22);
        }

        public static string GetString125()
        {
            return Cache[125] ?? DecodeString(125, 4758, 11);
        }

        public static string GetString126()
        {
            return Cache[126] ?? DecodeString(126, 4769, 9);
        }

        public static string GetString127()
        {
            return Cache[127] ?? DecodeString(127, 4778, 10);
        }

        /// <summary>
        /// Two bytes hold either two characters below U+0080 or one character from U+0080 to
        /// U+07FF. The same applies to the other two-byte ranges, such as ids 120, 129, 131, 149 to
        /// 155, 159, 224 and 340.
        /// </summary>
        public static string GetString128()
        {
            return Cache[128] ?? DecodeString(128, 4788, 2);
        }

        public static string GetString129()
        {
            return Cache[129] ?? DecodeString(129, 4790, 2);
        }

        public static string GetString130()
        {
            return Cache[130] ?? DecodeString(130, 4792, 23);
        }

        public static string GetString131()
        {
            return Cache[131] ?? DecodeString(131, 4815, 2);
        }

        public static string GetString132()
        {
            return Cache[132] ?? DecodeString(132, 4817, 10);
        }

        public static string GetString133()
        {
            return Cache[133] ?? DecodeString(133, 4827, 3);
        }

        public static string GetString134()
        {
            return Cache[134] ?? DecodeString(134, 4830, 3);
        }

        public static string GetString135()
        {
            return Cache[135] ?? DecodeString(135, 4833, 8);
        }

        public static string GetString136()
        {
            return Cache[136] ?? DecodeString(136, 4841, 10);
        }

        public static string GetString137()
        {
            return Cache[137] ?? DecodeString(137, 4851, 9);
        }

        public static string GetString138()
        {
            return Cache[138] ?? DecodeString(138, 4860, 14);
        }

        public static string GetString139()
        {
            return Cache[139] ?? DecodeString(139, 4874, 4);
        }

        public static string GetString140()
        {
            return Cache[140] ?? DecodeString(140, 4878, 6);
        }

        public static string GetString141()
        {
            return Cache[141] ?? DecodeString(141, 4884, 6);
        }

        public static string GetString142()
        {
            return Cache[142] ?? DecodeString(142, 4890, 6);
        }

        public static string GetString143()
        {
            return Cache[143] ?? DecodeString(143, 4896, 16);
        }

        public static string GetString144()
        {
            return Cache[144] ?? DecodeString(144, 4912, 21);
        }

        public static string GetString145()
        {
            return Cache[145] ?? DecodeString(145, 4933, 19);
        }

        public static string GetString146()
        {
            return Cache[146] ?? DecodeString(146, 4952, 10);
        }

        public static string GetString147()
        {
            return Cache[147] ?? DecodeString(147, 4962, 4);
        }

        public static string GetString148()
        {
            return Cache[148] ?? DecodeString(148, 4966, 20);
        }

        public static string GetString149()
        {
            return Cache[149] ?? DecodeString(149, 4986, 2);
        }

        public static string GetString150()
        {
            return Cache[150] ?? DecodeString(150, 4988, 2);
        }

        public static string GetString151()
        {
            return Cache[151] ?? DecodeString(151, 4990, 1);
        }

        public static string GetString152()
        {
            return Cache[152] ?? DecodeString(152, 4991, 2);
        }

        public static string GetString153()
        {
            return Cache[153] ?? DecodeString(153, 4993, 2);
        }

        public static string GetString154()
        {
            return Cache[154] ?? DecodeString(154, 4995, 2);
        }

        public static string GetString155()
        {
            return Cache[155] ?? DecodeString(155, 4997, 2);
        }

        public static string GetString156()
        {
            return Cache[156] ?? DecodeString(156, 4999, 3);
        }

        public static string GetString157()
        {
            return Cache[157] ?? DecodeString(157, 5002, 4);
        }

        public static string GetString158()
        {
            return Cache[158] ?? DecodeString(158, 5006, 1);
        }

        public static string GetString159()
        {
            return Cache[159] ?? DecodeString(159, 5007, 2);
        }

        public static string GetString160()
        {
            return Cache[160] ?? DecodeString(160, 5009, 35);
        }

        public static string GetString161()
        {
            return Cache[161] ?? DecodeString(161, 5044, 29);
        }

        public static string GetString162()
        {
            return Cache[162] ?? DecodeString(162, 5073, 16);
        }

        public static string GetString163()
        {
            return Cache[163] ?? DecodeString(163, 5089, 12);
        }

        public static string GetString164()
        {
            return Cache[164] ?? DecodeString(164, 5101, 10);
        }

        public static string GetString165()
        {
            return Cache[165] ?? DecodeString(165, 5111, 34);
        }

        public static string GetString166()
        {
            return Cache[166] ?? DecodeString(166, 5145, 23);
        }

        public static string GetString167()
        {
            return Cache[167] ?? DecodeString(167, 5168, 1);
        }

        public static string GetString168()
        {
            return Cache[168] ?? DecodeString(168, 5169, 7);
        }

        public static string GetString169()
        {
            return Cache[169] ?? DecodeString(169, 5176, 24);
        }

        public static string GetString170()
        {
            return Cache[170] ?? DecodeString(170, 5200, 9);
        }

        public static string GetString171()
        {
            return Cache[171] ?? DecodeString(171, 5209, 4);
        }

        public static string GetString172()
        {
            return Cache[172] ?? DecodeString(172, 5213, 7);
        }

        public static string GetString173()
        {
            return Cache[173] ?? DecodeString(173, 5220, 7);
        }

        public static string GetString174()
        {
            return Cache[174] ?? DecodeString(174, 5227, 8);
        }

        public static string GetString175()
        {
            return Cache[175] ?? DecodeString(175, 5235, 7);
        }

        public static string GetString176()
        {
            return Cache[176] ?? DecodeString(176, 5242, 19);
        }

        public static string GetString177()
        {
            return Cache[177] ?? DecodeString(177, 5261, 5);
        }

        public static string GetString178()
        {
            return Cache[178] ?? DecodeString(178, 5266, 6);
        }

        public static string GetString179()
        {
            return Cache[179] ?? DecodeString(179, 5272, 24);
        }

        public static string GetString180()
        {
            return Cache[180] ?? DecodeString(180, 5296, 11);
        }

        public static string GetString181()
        {
            return Cache[181] ?? DecodeString(181, 5307, 4);
        }

        public static string GetString182()
        {
            return Cache[182] ?? DecodeString(182, 5311, 3);
        }

        public static string GetString183()
        {
            return Cache[183] ?? DecodeString(183, 5314, 1);
        }

        public static string GetString184()
        {
            return Cache[184] ?? DecodeString(184, 5315, 3);
        }

        public static string GetString185()
        {
            return Cache[185] ?? DecodeString(185, 5318, 19);
        }

        public static string GetString186()
        {
            return Cache[186] ?? DecodeString(186, 5337, 6);
        }

        public static string GetString187()
        {
            return Cache[187] ?? DecodeString(187, 5343, 10);
        }

        public static string GetString188()
        {
            return Cache[188] ?? DecodeString(188, 5353, 21);
        }

        public static string GetString189()
        {
            return Cache[189] ?? DecodeString(189, 5374, 12);
        }

        public static string GetString190()
        {
            return Cache[190] ?? DecodeString(190, 5386, 7);
        }

        public static string GetString191()
        {
            return Cache[191] ?? DecodeString(191, 5393, 5);
        }

        public static string GetString192()
        {
            return Cache[192] ?? DecodeString(192, 5398, 6);
        }

        public static string GetString193()
        {
            return Cache[193] ?? DecodeString(193, 5404, 11);
        }

        public static string GetString194()
        {
            return Cache[194] ?? DecodeString(194, 5415, 13);
        }

        public static string GetString195()
        {
            return Cache[195] ?? DecodeString(195, 5428, 15);
        }

        public static string GetString196()
        {
            return Cache[196] ?? DecodeString(196, 5443, 5);
        }

        public static string GetString197()
        {
            return Cache[197] ?? DecodeString(197, 5448, 10);
        }

        public static string GetString198()
        {
            return Cache[198] ?? DecodeString(198, 5458, 13);
        }

        public static string GetString199()
        {
            return Cache[199] ?? DecodeString(199, 5471, 8);
        }

        public static string GetString200()
        {
            return Cache[200] ?? DecodeString(200, 5479, 12);
        }

        public static string GetString201()
        {
            return Cache[201] ?? DecodeString(201, 5491, 8);
        }

        public static string GetString202()
        {
            return Cache[202] ?? DecodeString(202, 5499, 6);
        }

        public static string GetString203()
        {
            return Cache[203] ?? DecodeString(203, 5505, 10);
        }

        public static string GetString204()
        {
            return Cache[204] ?? DecodeString(204, 5515, 12);
        }

        public static string GetString205()
        {
            return Cache[205] ?? DecodeString(205, 5527, 6);
        }

        public static string GetString206()
        {
            return Cache[206] ?? DecodeString(206, 5533, 3);
        }

        public static string GetString207()
        {
            return Cache[207] ?? DecodeString(207, 5536, 6);
        }

        public static string GetString208()
        {
            return Cache[208] ?? DecodeString(208, 5542, 5);
        }

        public static string GetString209()
        {
            return Cache[209] ?? DecodeString(209, 5547, 7);
        }

        public static string GetString210()
        {
            return Cache[210] ?? DecodeString(210, 5554, 4);
        }

        public static string GetString211()
        {
            return Cache[211] ?? DecodeString(211, 5558, 6);
        }

        public static string GetString212()
        {
            return Cache[212] ?? DecodeString(212, 5564, 4);
        }

        public static string GetString213()
        {
            return Cache[213] ?? DecodeString(213, 5568, 4);
        }

        public static string GetString214()
        {
            return Cache[214] ?? DecodeString(214, 5572, 5);
        }

        public static string GetString215()
        {
            return Cache[215] ?? DecodeString(215, 5577, 4);
        }

        public static string GetString216()
        {
            return Cache[216] ?? DecodeString(216, 5581, 3);
        }

        public static string GetString217()
        {
            return Cache[217] ?? DecodeString(217, 5584, 3);
        }

        public static string GetString218()
        {
            return Cache[218] ?? DecodeString(218, 5587, 5);
        }

        public static string GetString219()
        {
            return Cache[219] ?? DecodeString(219, 5592, 1);
        }

        public static string GetString220()
        {
            return Cache[220] ?? DecodeString(220, 5593, 7);
        }

        public static string GetString221()
        {
            return Cache[221] ?? DecodeString(221, 5600, 23);
        }

        public static string GetString222()
        {
            return Cache[222] ?? DecodeString(222, 5623, 112);
        }

        public static string GetString223()
        {
            return Cache[223] ?? DecodeString(223, 5735, 4);
        }

        public static string GetString224()
        {
            return Cache[224] ?? DecodeString(224, 5739, 2);
        }

        public static string GetString225()
        {
            return Cache[225] ?? DecodeString(225, 5741, 7);
        }

        public static string GetString226()
        {
            return Cache[226] ?? DecodeString(226, 5748, 51);
        }

        public static string GetString227()
        {
            return Cache[227] ?? DecodeString(227, 5799, 15);
        }

        public static string GetString228()
        {
            return Cache[228] ?? DecodeString(228, 5814, 32);
        }

        public static string GetString229()
        {
            return Cache[229] ?? DecodeString(229, 5846, 1);
        }

        public static string GetString230()
        {
            return Cache[230] ?? DecodeString(230, 5847, 45);
        }

        public static string GetString231()
        {
            return Cache[231] ?? DecodeString(231, 5892, 16);
        }

        public static string GetString232()
        {
            return Cache[232] ?? DecodeString(232, 5908, 22);
        }

        public static string GetString233()
        {
            return Cache[233] ?? DecodeString(233, 5930, 14);
        }

        public static string GetString234()
        {
            return Cache[234] ?? DecodeString(234, 5944, 74);
        }

        public static string GetString235()
        {
            return Cache[235] ?? DecodeString(235, 6018, 14);
        }

        public static string GetString236()
        {
            return Cache[236] ?? DecodeString(236, 6032, 69);
        }

        public static string GetString237()
        {
            return Cache[237] ?? DecodeString(237, 6101, 71);
        }

        public static string GetString238()
        {
            return Cache[238] ?? DecodeString(238, 6172, 29);
        }

        public static string GetString239()
        {
            return Cache[239] ?? DecodeString(239, 6201, 18);
        }

        public static string GetString240()
        {
            return Cache[240] ?? DecodeString(240, 6219, 20);
        }

        public static string GetString241()
        {
            return Cache[241] ?? DecodeString(241, 6239, 29);
        }

        public static string GetString242()
        {
            return Cache[242] ?? DecodeString(242, 6268, 32);
        }

        public static string GetString243()
        {
            return Cache[243] ?? DecodeString(243, 6300, 8);
        }

        public static string GetString244()
        {
            return Cache[244] ?? DecodeString(244, 6308, 12);
        }

        public static string GetString245()
        {
            return Cache[245] ?? DecodeString(245, 6320, 7);
        }

        public static string GetString246()
        {
            return Cache[246] ?? DecodeString(246, 6327, 9);
        }

        public static string GetString247()
        {
            return Cache[247] ?? DecodeString(247, 6336, 5);
        }

        public static string GetString248()
        {
            return Cache[248] ?? DecodeString(248, 6341, 12);
        }

        public static string GetString249()
        {
            return Cache[249] ?? DecodeString(249, 6353, 12);
        }

        public static string GetString250()
        {
            return Cache[250] ?? DecodeString(250, 6365, 11);
        }

        public static string GetString251()
        {
            return Cache[251] ?? DecodeString(251, 6376, 12);
        }

        public static string GetString252()
        {
            return Cache[252] ?? DecodeString(252, 6388, 10);
        }

        public static string GetString253()
        {
            return Cache[253] ?? DecodeString(253, 6398, 14);
        }

        public static string GetString254()
        {
            return Cache[254] ?? DecodeString(254, 6412, 6);
        }

        public static string GetString255()
        {
            return Cache[255] ?? DecodeString(255, 6418, 8);
        }

        public static string GetString256()
        {
            return Cache[256] ?? DecodeString(256, 6426, 13);
        }

        public static string GetString257()
        {
            return Cache[257] ?? DecodeString(257, 6439, 15);
        }

        public static string GetString258()
        {
            return Cache[258] ?? DecodeString(258, 6454, 10);
        }

        public static string GetString259()
        {
            return Cache[259] ?? DecodeString(259, 6464, 11);
        }

        public static string GetString260()
        {
            return Cache[260] ?? DecodeString(260, 6475, 11);
        }

        public static string GetString261()
        {
            return Cache[261] ?? DecodeString(261, 6486, 9);
        }

        public static string GetString262()
        {
            return Cache[262] ?? DecodeString(262, 6495, 17);
        }

        public static string GetString263()
        {
            return Cache[263] ?? DecodeString(263, 6512, 18);
        }

        public static string GetString264()
        {
            return Cache[264] ?? DecodeString(264, 6530, 12);
        }

        public static string GetString265()
        {
            return Cache[265] ?? DecodeString(265, 6542, 9);
        }

        public static string GetString266()
        {
            return Cache[266] ?? DecodeString(266, 6551, 16);
        }

        public static string GetString267()
        {
            return Cache[267] ?? DecodeString(267, 6567, 19);
        }

        public static string GetString268()
        {
            return Cache[268] ?? DecodeString(268, 6586, 16);
        }

        public static string GetString269()
        {
            return Cache[269] ?? DecodeString(269, 6602, 11);
        }

        public static string GetString270()
        {
            return Cache[270] ?? DecodeString(270, 6613, 12);
        }

        public static string GetString271()
        {
            return Cache[271] ?? DecodeString(271, 6625, 17);
        }

        public static string GetString272()
        {
            return Cache[272] ?? DecodeString(272, 6642, 13);
        }

        public static string GetString273()
        {
            return Cache[273] ?? DecodeString(273, 6655, 8);
        }

        public static string GetString274()
        {
            return Cache[274] ?? DecodeString(274, 6663, 13);
        }

        public static string GetString275()
        {
            return Cache[275] ?? DecodeString(275, 6676, 13);
        }

        public static string GetString276()
        {
            return Cache[276] ?? DecodeString(276, 6689, 14);
        }

        public static string GetString277()
        {
            return Cache[277] ?? DecodeString(277, 6703, 9);
        }

        public static string GetString278()
        {
            return Cache[278] ?? DecodeString(278, 6712, 9);
        }

        public static string GetString279()
        {
            return Cache[279] ?? DecodeString(279, 6721, 15);
        }

        public static string GetString280()
        {
            return Cache[280] ?? DecodeString(280, 6736, 14);
        }

        public static string GetString281()
        {
            return Cache[281] ?? DecodeString(281, 6750, 12);
        }

        public static string GetString282()
        {
            return Cache[282] ?? DecodeString(282, 6762, 8);
        }

        public static string GetString283()
        {
            return Cache[283] ?? DecodeString(283, 6770, 12);
        }

        public static string GetString284()
        {
            return Cache[284] ?? DecodeString(284, 6782, 50);
        }

        public static string GetString285()
        {
            return Cache[285] ?? DecodeString(285, 6832, 14);
        }

        public static string GetString286()
        {
            return Cache[286] ?? DecodeString(286, 6846, 19);
        }

        public static string GetString287()
        {
            return Cache[287] ?? DecodeString(287, 6865, 9);
        }

        public static string GetString288()
        {
            return Cache[288] ?? DecodeString(288, 6874, 11);
        }

        public static string GetString289()
        {
            return Cache[289] ?? DecodeString(289, 6885, 7);
        }

        public static string GetString290()
        {
            return Cache[290] ?? DecodeString(290, 6892, 7);
        }

        public static string GetString291()
        {
            return Cache[291] ?? DecodeString(291, 6899, 60);
        }

        public static string GetString292()
        {
            return Cache[292] ?? DecodeString(292, 6959, 4);
        }

        public static string GetString293()
        {
            return Cache[293] ?? DecodeString(293, 6963, 3);
        }

        public static string GetString294()
        {
            return Cache[294] ?? DecodeString(294, 6966, 3);
        }

        public static string GetString295()
        {
            return Cache[295] ?? DecodeString(295, 6969, 7);
        }

        public static string GetString296()
        {
            return Cache[296] ?? DecodeString(296, 6976, 8);
        }

        public static string GetString297()
        {
            return Cache[297] ?? DecodeString(297, 6984, 7);
        }

        public static string GetString298()
        {
            return Cache[298] ?? DecodeString(298, 6991, 33);
        }

        public static string GetString299()
        {
            return Cache[299] ?? DecodeString(299, 7024, 12);
        }

        public static string GetString300()
        {
            return Cache[300] ?? DecodeString(300, 7036, 11);
        }

        public static string GetString301()
        {
            return Cache[301] ?? DecodeString(301, 7047, 7);
        }

        public static string GetString302()
        {
            return Cache[302] ?? DecodeString(302, 7054, 4);
        }

        public static string GetString303()
        {
            return Cache[303] ?? DecodeString(303, 7058, 5);
        }

        public static string GetString304()
        {
            return Cache[304] ?? DecodeString(304, 7063, 9);
        }

        public static string GetString305()
        {
            return Cache[305] ?? DecodeString(305, 7072, 15);
        }

        public static string GetString306()
        {
            return Cache[306] ?? DecodeString(306, 7087, 16);
        }

        public static string GetString307()
        {
            return Cache[307] ?? DecodeString(307, 7103, 30);
        }

        public static string GetString308()
        {
            return Cache[308] ?? DecodeString(308, 7133, 7);
        }

        public static string GetString309()
        {
            return Cache[309] ?? DecodeString(309, 7140, 16);
        }

        public static string GetString310()
        {
            return Cache[310] ?? DecodeString(310, 7156, 8);
        }

        public static string GetString311()
        {
            return Cache[311] ?? DecodeString(311, 7164, 13);
        }

        public static string GetString312()
        {
            return Cache[312] ?? DecodeString(312, 7177, 15);
        }

        public static string GetString313()
        {
            return Cache[313] ?? DecodeString(313, 7192, 5);
        }

        public static string GetString314()
        {
            return Cache[314] ?? DecodeString(314, 7197, 15);
        }

        public static string GetString315()
        {
            return Cache[315] ?? DecodeString(315, 7212, 15);
        }

        public static string GetString316()
        {
            return Cache[316] ?? DecodeString(316, 7227, 16);
        }

        public static string GetString317()
        {
            return Cache[317] ?? DecodeString(317, 7243, 18);
        }

        public static string GetString318()
        {
            return Cache[318] ?? DecodeString(318, 7261, 20);
        }

        public static string GetString319()
        {
            return Cache[319] ?? DecodeString(319, 7281, 18);
        }

        public static string GetString320()
        {
            return Cache[320] ?? DecodeString(320, 7299, 18);
        }

        public static string GetString321()
        {
            return Cache[321] ?? DecodeString(321, 7317, 17);
        }

        public static string GetString322()
        {
            return Cache[322] ?? DecodeString(322, 7334, 8);
        }

        public static string GetString323()
        {
            return Cache[323] ?? DecodeString(323, 7342, 9);
        }

        public static string GetString324()
        {
            return Cache[324] ?? DecodeString(324, 7351, 17);
        }

        public static string GetString325()
        {
            return Cache[325] ?? DecodeString(325, 7368, 11);
        }

        public static string GetString326()
        {
            return Cache[326] ?? DecodeString(326, 7379, 12);
        }

        public static string GetString327()
        {
            return Cache[327] ?? DecodeString(327, 7391, 15);
        }

        public static string GetString328()
        {
            return Cache[328] ?? DecodeString(328, 7406, 11);
        }

        public static string GetString329()
        {
            return Cache[329] ?? DecodeString(329, 7417, 19);
        }

        public static string GetString330()
        {
            return Cache[330] ?? DecodeString(330, 7436, 9);
        }

        public static string GetString331()
        {
            return Cache[331] ?? DecodeString(331, 7445, 22);
        }

        public static string GetString332()
        {
            return Cache[332] ?? DecodeString(332, 7467, 24);
        }

        public static string GetString333()
        {
            return Cache[333] ?? DecodeString(333, 7491, 6);
        }

        public static string GetString334()
        {
            return Cache[334] ?? DecodeString(334, 7497, 9);
        }

        public static string GetString335()
        {
            return Cache[335] ?? DecodeString(335, 7506, 19);
        }

        public static string GetString336()
        {
            return Cache[336] ?? DecodeString(336, 7525, 5);
        }

        public static string GetString337()
        {
            return Cache[337] ?? DecodeString(337, 7530, 14);
        }

        public static string GetString338()
        {
            return Cache[338] ?? DecodeString(338, 7544, 10);
        }

        public static string GetString339()
        {
            return Cache[339] ?? DecodeString(339, 7554, 8);
        }

        public static string GetString340()
        {
            return Cache[340] ?? DecodeString(340, 7562, 2);
        }

        public static string GetString341()
        {
            return Cache[341] ?? DecodeString(341, 7564, 4);
        }

        public static string GetString342()
        {
            return Cache[342] ?? DecodeString(342, 7568, 7);
        }

        public static string GetString343()
        {
            return Cache[343] ?? DecodeString(343, 7575, 7);
        }

        public static string GetString344()
        {
            return Cache[344] ?? DecodeString(344, 7582, 7);
        }

        public static string GetString345()
        {
            return Cache[345] ?? DecodeString(345, 7589, 7);
        }

        public static string GetString346()
        {
            return Cache[346] ?? DecodeString(346, 7596, 7);
        }

        public static string GetString347()
        {
            return Cache[347] ?? DecodeString(347, 7603, 7);
        }

        public static string GetString348()
        {
            return Cache[348] ?? DecodeString(348, 7610, 16);
        }

        public static string GetString349()
        {
            return Cache[349] ?? DecodeString(349, 7626, 11);
        }

        public static string GetString350()
        {
            return Cache[350] ?? DecodeString(350, 7637, 10);
        }

        public static string GetString351()
        {
            return Cache[351] ?? DecodeString(351, 7647, 11);
        }

        public static string GetString352()
        {
            return Cache[352] ?? DecodeString(352, 7658, 15);
        }

        public static string GetString353()
        {
            return Cache[353] ?? DecodeString(353, 7673, 11);
        }

        public static string GetString354()
        {
            return Cache[354] ?? DecodeString(354, 7684, 14);
        }

        public static string GetString355()
        {
            return Cache[355] ?? DecodeString(355, 7698, 13);
        }

        public static string GetString356()
        {
            return Cache[356] ?? DecodeString(356, 7711, 5);
        }

        public static string GetString357()
        {
            return Cache[357] ?? DecodeString(357, 7716, 6);
        }

        public static string GetString358()
        {
            return Cache[358] ?? DecodeString(358, 7722, 15);
        }

        public static string GetString359()
        {
            return Cache[359] ?? DecodeString(359, 7737, 9);
        }

        public static string GetString360()
        {
            return Cache[360] ?? DecodeString(360, 7746, 120);
        }

        public static string GetString361()
        {
            return Cache[361] ?? DecodeString(361, 7866, 10);
        }

        public static string GetString362()
        {
            return Cache[362] ?? DecodeString(362, 7876, 35);
        }

        public static string GetString363()
        {
            return Cache[363] ?? DecodeString(363, 7911, 14);
        }

        public static string GetString364()
        {
            return Cache[364] ?? DecodeString(364, 7925, 20);
        }

        public static string GetString365()
        {
            return Cache[365] ?? DecodeString(365, 7945, 1);
        }

        public static string GetString366()
        {
            return Cache[366] ?? DecodeString(366, 7946, 25);
        }

        public static string GetString367()
        {
            return Cache[367] ?? DecodeString(367, 7971, 21);
        }

        public static string GetString368()
        {
            return Cache[368] ?? DecodeString(368, 7992, 10);
        }

        public static string GetString369()
        {
            return Cache[369] ?? DecodeString(369, 8002, 8);
        }

        public static string GetString370()
        {
            return Cache[370] ?? DecodeString(370, 8010, 51);
        }

        public static string GetString371()
        {
            return Cache[371] ?? DecodeString(371, 8061, 17);
        }

        public static string GetString372()
        {
            return Cache[372] ?? DecodeString(372, 8078, 5);
        }

        /// <summary>
        /// Last id. Its range ends at 8083 + 23 = 8106, the minimum length of EncodedData. A new id
        /// would start at offset 8106 and needs Cache to grow past 374 slots.
        /// </summary>
        public static string GetString373()
        {
            return Cache[373] ?? DecodeString(373, 8083, 23);
        }

        /// <summary>
        /// The ids from here on are read by callers, but their ranges and bytes are not part of this
        /// table: each getter keeps the form above and decodes nothing until data is assigned.
        /// </summary>
        public static string GetString374()
        {
            return Cache[374] ?? DecodeString(374, 8106, 0);
        }

        public static string GetString375()
        {
            return Cache[375] ?? DecodeString(375, 8106, 0);
        }

        public static string GetString376()
        {
            return Cache[376] ?? DecodeString(376, 8106, 0);
        }

        public static string GetString377()
        {
            return Cache[377] ?? DecodeString(377, 8106, 0);
        }

        public static string GetString378()
        {
            return Cache[378] ?? DecodeString(378, 8106, 0);
        }

        public static string GetString379()
        {
            return Cache[379] ?? DecodeString(379, 8106, 0);
        }

        public static string GetString380()
        {
            return Cache[380] ?? DecodeString(380, 8106, 0);
        }

        public static string GetString381()
        {
            return Cache[381] ?? DecodeString(381, 8106, 0);
        }

        public static string GetString382()
        {
            return Cache[382] ?? DecodeString(382, 8106, 0);
        }

        public static string GetString383()
        {
            return Cache[383] ?? DecodeString(383, 8106, 0);
        }

        public static string GetString384()
        {
            return Cache[384] ?? DecodeString(384, 8106, 0);
        }

        public static string GetString385()
        {
            return Cache[385] ?? DecodeString(385, 8106, 0);
        }

        public static string GetString386()
        {
            return Cache[386] ?? DecodeString(386, 8106, 0);
        }

        public static string GetString387()
        {
            return Cache[387] ?? DecodeString(387, 8106, 0);
        }

        public static string GetString388()
        {
            return Cache[388] ?? DecodeString(388, 8106, 0);
        }

        public static string GetString389()
        {
            return Cache[389] ?? DecodeString(389, 8106, 0);
        }

        public static string GetString390()
        {
            return Cache[390] ?? DecodeString(390, 8106, 0);
        }

        public static string GetString391()
        {
            return Cache[391] ?? DecodeString(391, 8106, 0);
        }

        public static string GetString392()
        {
            return Cache[392] ?? DecodeString(392, 8106, 0);
        }

        public static string GetString393()
        {
            return Cache[393] ?? DecodeString(393, 8106, 0);
        }

        public static string GetString394()
        {
            return Cache[394] ?? DecodeString(394, 8106, 0);
        }

        public static string GetString395()
        {
            return Cache[395] ?? DecodeString(395, 8106, 0);
        }

        public static string GetString396()
        {
            return Cache[396] ?? DecodeString(396, 8106, 0);
        }

        public static string GetString397()
        {
            return Cache[397] ?? DecodeString(397, 8106, 0);
        }

        public static string GetString398()
        {
            return Cache[398] ?? DecodeString(398, 8106, 0);
        }

        public static string GetString399()
        {
            return Cache[399] ?? DecodeString(399, 8106, 0);
        }

        public static string GetString400()
        {
            return Cache[400] ?? DecodeString(400, 8106, 0);
        }

        public static string GetString401()
        {
            return Cache[401] ?? DecodeString(401, 8106, 0);
        }

        public static string GetString402()
        {
            return Cache[402] ?? DecodeString(402, 8106, 0);
        }

        public static string GetString403()
        {
            return Cache[403] ?? DecodeString(403, 8106, 0);
        }

        public static string GetString404()
        {
            return Cache[404] ?? DecodeString(404, 8106, 0);
        }

        public static string GetString415()
        {
            return Cache[415] ?? DecodeString(415, 8106, 0);
        }

        public static string GetString416()
        {
            return Cache[416] ?? DecodeString(416, 8106, 0);
        }

        public static string GetString417()
        {
            return Cache[417] ?? DecodeString(417, 8106, 0);
        }

        public static string GetString418()
        {
            return Cache[418] ?? DecodeString(418, 8106, 0);
        }

        public static string GetString419()
        {
            return Cache[419] ?? DecodeString(419, 8106, 0);
        }

        public static string GetString421()
        {
            return Cache[421] ?? DecodeString(421, 8106, 0);
        }

        public static string GetString424()
        {
            return Cache[424] ?? DecodeString(424, 8106, 0);
        }

        public static string GetString426()
        {
            return Cache[426] ?? DecodeString(426, 8106, 0);
        }

        public static string GetString454()
        {
            return Cache[454] ?? DecodeString(454, 8106, 0);
        }

        public static string GetString464()
        {
            return Cache[464] ?? DecodeString(464, 8106, 0);
        }

        public static string GetString465()
        {
            return Cache[465] ?? DecodeString(465, 8106, 0);
        }

        public static string GetString471()
        {
            return Cache[471] ?? DecodeString(471, 8106, 0);
        }

        public static string GetString477()
        {
            return Cache[477] ?? DecodeString(477, 8106, 0);
        }

        public static string GetString478()
        {
            return Cache[478] ?? DecodeString(478, 8106, 0);
        }

        public static string GetString486()
        {
            return Cache[486] ?? DecodeString(486, 8106, 0);
        }

        public static string GetString492()
        {
            return Cache[492] ?? DecodeString(492, 8106, 0);
        }

        public static string GetString493()
        {
            return Cache[493] ?? DecodeString(493, 8106, 0);
        }

        public static string GetString502()
        {
            return Cache[502] ?? DecodeString(502, 8106, 0);
        }

        public static string GetString508()
        {
            return Cache[508] ?? DecodeString(508, 8106, 0);
        }

        public static string GetString509()
        {
            return Cache[509] ?? DecodeString(509, 8106, 0);
        }

        public static string GetString510()
        {
            return Cache[510] ?? DecodeString(510, 8106, 0);
        }

        public static string GetString513()
        {
            return Cache[513] ?? DecodeString(513, 8106, 0);
        }

        public static string GetString514()
        {
            return Cache[514] ?? DecodeString(514, 8106, 0);
        }

        public static string GetString522()
        {
            return Cache[522] ?? DecodeString(522, 8106, 0);
        }

        public static string GetString523()
        {
            return Cache[523] ?? DecodeString(523, 8106, 0);
        }

        public static string GetString524()
        {
            return Cache[524] ?? DecodeString(524, 8106, 0);
        }

        public static string GetString525()
        {
            return Cache[525] ?? DecodeString(525, 8106, 0);
        }

        public static string GetString526()
        {
            return Cache[526] ?? DecodeString(526, 8106, 0);
        }

        public static string GetString527()
        {
            return Cache[527] ?? DecodeString(527, 8106, 0);
        }

        public static string GetString528()
        {
            return Cache[528] ?? DecodeString(528, 8106, 0);
        }

        public static string GetString529()
        {
            return Cache[529] ?? DecodeString(529, 8106, 0);
        }

        public static string GetString530()
        {
            return Cache[530] ?? DecodeString(530, 8106, 0);
        }

        public static string GetString531()
        {
            return Cache[531] ?? DecodeString(531, 8106, 0);
        }

        public static string GetString532()
        {
            return Cache[532] ?? DecodeString(532, 8106, 0);
        }

        public static string GetString533()
        {
            return Cache[533] ?? DecodeString(533, 8106, 0);
        }

        public static string GetString534()
        {
            return Cache[534] ?? DecodeString(534, 8106, 0);
        }

        public static string GetString535()
        {
            return Cache[535] ?? DecodeString(535, 8106, 0);
        }

        public static string GetString536()
        {
            return Cache[536] ?? DecodeString(536, 8106, 0);
        }

        public static string GetString537()
        {
            return Cache[537] ?? DecodeString(537, 8106, 0);
        }

        public static string GetString538()
        {
            return Cache[538] ?? DecodeString(538, 8106, 0);
        }

        public static string GetString539()
        {
            return Cache[539] ?? DecodeString(539, 8106, 0);
        }

        public static string GetString540()
        {
            return Cache[540] ?? DecodeString(540, 8106, 0);
        }

        public static string GetString541()
        {
            return Cache[541] ?? DecodeString(541, 8106, 0);
        }

        public static string GetString542()
        {
            return Cache[542] ?? DecodeString(542, 8106, 0);
        }

        public static string GetString543()
        {
            return Cache[543] ?? DecodeString(543, 8106, 0);
        }

        public static string GetString544()
        {
            return Cache[544] ?? DecodeString(544, 8106, 0);
        }

        public static string GetString545()
        {
            return Cache[545] ?? DecodeString(545, 8106, 0);
        }

        public static string GetString546()
        {
            return Cache[546] ?? DecodeString(546, 8106, 0);
        }

        public static string GetString547()
        {
            return Cache[547] ?? DecodeString(547, 8106, 0);
        }

        public static string GetString548()
        {
            return Cache[548] ?? DecodeString(548, 8106, 0);
        }

        public static string GetString590()
        {
            return Cache[590] ?? DecodeString(590, 8106, 0);
        }

        public static string GetString591()
        {
            return Cache[591] ?? DecodeString(591, 8106, 0);
        }

        public static string GetString592()
        {
            return Cache[592] ?? DecodeString(592, 8106, 0);
        }

        public static string GetString597()
        {
            return Cache[597] ?? DecodeString(597, 8106, 0);
        }

        public static string GetString601()
        {
            return Cache[601] ?? DecodeString(601, 8106, 0);
        }

        public static string GetString602()
        {
            return Cache[602] ?? DecodeString(602, 8106, 0);
        }
    }

}
