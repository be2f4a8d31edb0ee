/*
 * Serves fixed text by slicing one shared byte buffer. Each getter names a slot in Cache and a
 * byte range in EncodedData. On the first call, DecodeString turns that range into a UTF-8 string,
 * stores it in the slot and returns it; later calls return the stored string without touching the
 * buffer. The two static arrays are the only state, and nothing in this class assigns either one,
 * so both must be in place before any getter runs. Ids 0 to 373 cover ranges that follow one
 * another with no gap or overlap from byte 0 to byte 8106. Every later slot uses a zero-length
 * range at 8106.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace Localization
{
    /// <summary>
    /// The class holds only static members, so callers never create an instance. All access goes
    /// through the getters below, and they share the two arrays. The attribute does not change how
    /// any getter finds or decodes its text.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// Holds the UTF-8 bytes for every entry with id 0 to 373, packed back to back and read
        /// only through DecodeString by offset and length. The getters expect at least 8106 bytes:
        /// the last real range, id 373, is 23 bytes from 8083, so it ends at 8106. Every later
        /// getter asks for zero bytes at 8106, which the decoder accepts only if 8106 is not past
        /// the end. Replacing this array after some slots are filled leaves those cached strings as
        /// they were.
        /// </summary>
        internal static byte[] EncodedData;
        /// <summary>
        /// Holds decoded strings indexed by id; a null element means that id has not been decoded
        /// yet. The highest index any member reads is 1154, so the array needs at least 1155
        /// elements or that member throws IndexOutOfRangeException. Slots are written on first
        /// decode and never cleared here, so a cached entry outlives any later change to
        /// EncodedData. Assigning a fresh array of nulls makes every getter decode again on its
        /// next call.
        /// </summary>
        internal static string[] Cache;

        /// <summary>
        /// Decodes one range and stores the result. The id selects the cache slot, while offset and
        /// length are byte positions in EncodedData, not character counts. Every getter in this
        /// class passes the same id it has just found null, so a slot is only ever filled with the
        /// range its own getter names. If the id is beyond Cache's bounds or the range runs past
        /// the end of EncodedData, the call throws before anything is stored.
        /// </summary>
        static string DecodeString(int id, int offset, int length)
        {
            // Length counts bytes, so the string can hold fewer characters than that when the
            // range contains multi-byte sequences; a 3-byte range holding one three-byte sequence
            // decodes to a single character. Encoding.UTF8 puts the replacement character in place
            // of invalid sequences instead of throwing. It throws ArgumentOutOfRangeException when
            // offset plus length exceeds the buffer; the slot then stays null, so the next call
            // tries again.
            string value = Encoding.UTF8.GetString(EncodedData, offset, length);
            // Storing before returning is what lets later calls skip decoding. Two threads that
            // both find the slot null may both decode and both store. They read the same bytes, so
            // the slot ends up holding equal text either way; the work is just done twice.
            Cache[id] = value;
            // In a single-threaded run, this is the same string object the slot now holds, so the
            // first caller and every later caller share one instance.
            return value;
        }

        /// <summary>
        /// Slot 0 covers bytes 0 through 155: offset 0 plus length 156 ends at 156, exactly where
        /// slot 1 starts. The same chaining holds for every id through 373, so changing one length
        /// means shifting the offset of every later range by the same amount.
        /// </summary>
        public static string GetString0()
        {
            // The ?? operator falls through to DecodeString only while the slot is null, so the
            // first call pays for decoding and every later call is one array read. A decoded empty
            // string is not null, so it stays cached too.
            return Cache[0] ?? DecodeString(0, 0, 156);
        }

        public static string GetString1()
        {
            // Starts at 156, the end of slot 0, and takes 60 bytes, so it stops at 216, where slot
            // 2 begins.
            return Cache[1] ?? DecodeString(1, 156, 60);
        }

        public static string GetString2()
        {
            return Cache[2] ?? DecodeString(2, 216, 29);
        }

        public static string GetString3()
        {
            // 245 + 28 = 273, the offset slot 4 uses. Each range here ends where the next one
            // begins.
            return Cache[3] ?? DecodeString(3, 245, 28);
        }

        public static string GetString4()
        {
            return Cache[4] ?? DecodeString(4, 273, 27);
        }

        public static string GetString5()
        {
            // One of the longer ranges at 137 bytes: 300 + 137 = 437, where slot 6 starts. Like
            // every entry, it costs memory only after its first call, and then it stays in Cache.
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
            // Another long range: 155 bytes from 621, ending at 776, where slot 10 starts.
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
            // Takes 114 bytes from 975, so it ends at 1089. Slot 14 picks up from that offset.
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
            // Slots 16 to 18 are short, at 20, 18 and 17 bytes. 1185 + 20 = 1205 is where slot 17
            // starts.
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

        public static string GetString21()
        {
            // The longest range in the table: 239 bytes from 1330, ending at 1569, where slot 22
            // starts. Bytes 1330 through 1568 of EncodedData belong to this entry alone, because
            // no other getter's range reaches into them.
            return Cache[21] ?? DecodeString(21, 1330, 239);
        }

        public static string GetString22()
        {
            return Cache[22] ?? DecodeString(22, 1569, 44);
        }

        public static string GetString23()
        {
            // Takes 138 bytes from 1613; 1613 + 138 = 1751, which is slot 24's offset.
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
            // The third-longest range, 162 bytes: 1982 + 162 = 2144, where slot 28 starts.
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
            // The second-longest range, 218 bytes from 2374. It ends at 2592, the offset of slot
            // 33.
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
            // Takes 15 bytes from 2680 and ends at 2695. The next entry, 36, begins there.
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
            // Slots 44 and 45 both span 9 bytes, 2960 to 2969 and 2969 to 2978. Equal lengths do
            // not tie them together: each keeps its own cache slot and is decoded on its own first
            // call.
            return Cache[44] ?? DecodeString(44, 2960, 9);
        }

        public static string GetString45()
        {
            // Starts at 2969, where slot 44 ends, and stops at 2978.
            return Cache[45] ?? DecodeString(45, 2969, 9);
        }

        public static string GetString46()
        {
            return Cache[46] ?? DecodeString(46, 2978, 14);
        }

        public static string GetString47()
        {
            // A zero-length range at 2992. Encoding.UTF8.GetString with count 0 returns an empty
            // string, which is non-null and is cached like any other result. Slot 48 starts at the
            // same offset because 2992 + 0 = 2992, so the two ranges share an offset without
            // sharing a byte.
            return Cache[47] ?? DecodeString(47, 2992, 0);
        }

        public static string GetString48()
        {
            // Shares offset 2992 with slot 47 only because that range is empty. This one reads 18
            // bytes and ends at 3010, the offset of slot 49.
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
            // 3067 + 24 = 3091, where slot 54 begins; the ranges stay contiguous through this
            // stretch of short entries.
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
            // Only 3 bytes, 3294 through 3296. That yields between one and three characters
            // depending on how many UTF-8 sequences they form; slot 60 starts at 3297.
            return Cache[59] ?? DecodeString(59, 3294, 3);
        }

        public static string GetString60()
        {
            // Starts at 3297, right after slot 59's three bytes, and takes 10.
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
            // Takes 70 bytes from 3469 and ends at 3539, where slot 73 starts.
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
            // Takes 98 bytes from 3593; 3593 + 98 = 3691, the offset of slot 76.
            return Cache[75] ?? DecodeString(75, 3593, 98);
        }

        public static string GetString76()
        {
            return Cache[76] ?? DecodeString(76, 3691, 7);
        }

        public static string GetString77()
        {
            // A single byte at 3698. Decoded alone, it gives one character: the byte itself when
            // it is below 0x80, otherwise the replacement character, since one byte of 0x80 or
            // above is not a complete UTF-8 sequence. Slot 78 begins at 3699.
            return Cache[77] ?? DecodeString(77, 3698, 1);
        }

        public static string GetString78()
        {
            // Starts at 3699, one past the single byte of slot 77.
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
            // 3789 + 26 = 3815, the start of slot 84.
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
            // Takes 104 bytes from 3929, ending at 4033, where slot 88 starts.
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
            // Only 5 bytes, from 4110 to 4115; slot 91 begins at 4115.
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
            // Slots 97 and 98 are both 4 bytes, at 4200 and 4204. Together they fill 4200 through
            // 4207, and slot 99 starts at 4208.
            return Cache[97] ?? DecodeString(97, 4200, 4);
        }

        public static string GetString98()
        {
            // Starts where slot 97 ends, 4200 + 4 = 4204.
            return Cache[98] ?? DecodeString(98, 4204, 4);
        }

        public static string GetString99()
        {
            return Cache[99] ?? DecodeString(99, 4208, 12);
        }

        public static string GetString100()
        {
            // Slot 100 spans 13 bytes from 4220, so it ends at 4233, the offset of slot 101.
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
            // Takes 78 bytes from 4337 and ends at 4415, where slot 106 starts.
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
            // 4550 + 31 = 4581, the start of slot 110.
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
            // Three bytes from 4623; slot 116 follows at 4626.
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
            // A 2-byte range at 4689, immediately followed by slot 121's single byte at 4691.
            return Cache[120] ?? DecodeString(120, 4689, 2);
        }

        public static string GetString121()
        {
            // One byte at 4691, so 4691 + 1 = 4692 is where slot 122 starts. A one-byte entry
            // always decodes to exactly one character.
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

        public static string GetString128()
        {
            // Slots 128 and 129 each take 2 bytes, 4788 and 4790. Two bytes decode to one
            // character when they form a single two-byte sequence, or to two characters otherwise.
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
            // Takes 10 bytes from 4841, ending at 4851 for slot 137.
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
            // Slots 149 through 159 are each one to four bytes long and cover 4986 up to 5009.
            // Because each offset is the previous offset plus the previous length, a change to any
            // length here moves every later offset in the table.
            return Cache[149] ?? DecodeString(149, 4986, 2);
        }

        public static string GetString150()
        {
            return Cache[150] ?? DecodeString(150, 4988, 2);
        }

        public static string GetString151()
        {
            // The single byte at 4990; slot 152 resumes at 4991.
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
            // Three bytes at 4999; 4999 + 3 = 5002, where slot 157 starts.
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
            // Ends this run of tiny ranges: 5007 + 2 = 5009, the offset of slot 160, which takes
            // 35 bytes.
            return Cache[159] ?? DecodeString(159, 5007, 2);
        }

        public static string GetString160()
        {
            // Takes 35 bytes from 5009, ending at 5044.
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
            // One byte at 5168; slot 168 begins at 5169.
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
            // Four bytes from 5209; slot 172 starts at 5213.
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
            // One byte at 5314, between slot 182's three bytes ending there and slot 184 at 5315.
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
            // 5393 + 5 = 5398, where slot 192 starts.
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
            // Eight bytes from 5471; slot 200 starts at 5479.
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
            // Six bytes from 5536; 5536 + 6 = 5542, which is slot 208's offset.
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
            // One byte at 5592, followed by slot 220 at 5593.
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
            // A long range of 112 bytes from 5623, ending at 5735, where slot 223 starts.
            return Cache[222] ?? DecodeString(222, 5623, 112);
        }

        public static string GetString223()
        {
            return Cache[223] ?? DecodeString(223, 5735, 4);
        }

        public static string GetString224()
        {
            // Two bytes at 5739; slot 225 starts at 5741.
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
            // One byte at 5846; slot 230 takes its 45 bytes from 5847.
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
            // Takes 74 bytes from 5944; 5944 + 74 = 6018, the start of slot 235.
            return Cache[234] ?? DecodeString(234, 5944, 74);
        }

        public static string GetString235()
        {
            return Cache[235] ?? DecodeString(235, 6018, 14);
        }

        public static string GetString236()
        {
            // Slots 236 and 237 are 69 and 71 bytes and sit back to back: 6032 to 6101, then 6101
            // to 6172.
            return Cache[236] ?? DecodeString(236, 6032, 69);
        }

        public static string GetString237()
        {
            // Starts at 6101, the end of slot 236, and ends at 6172, where slot 238 starts.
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
            // Eight bytes from 6300; slot 244 begins at 6308.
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
            // Ten bytes from 6388, so slot 253 starts at 6398.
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
            // Thirteen bytes from 6426, ending at 6439.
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
            // 6642 + 13 = 6655, the offset of slot 273.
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
            // Fifty bytes from 6782, ending at 6832, where slot 285 starts.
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
            // Sixty bytes from 6899; 6899 + 60 = 6959, where slot 292's four bytes begin.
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
            // Thirty-three bytes from 6991; slot 299 follows at 7024.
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
            // Thirty bytes from 7103, ending at 7133 for slot 308.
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
            // Five bytes from 7192, so slot 314 starts at 7197.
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
            // Nine bytes from 7342; 7342 + 9 = 7351, where slot 324 starts.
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
            // Two bytes at 7562; slot 341 begins at 7564.
            return Cache[340] ?? DecodeString(340, 7562, 2);
        }

        public static string GetString341()
        {
            return Cache[341] ?? DecodeString(341, 7564, 4);
        }

        public static string GetString342()
        {
            // Slots 342 through 347 are all 7 bytes: 7568, 7575, 7582, 7589, 7596 and 7603. The
            // last one ends at 7610, where slot 348 starts.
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
            // The sixth 7-byte range in the run: 7603 + 7 = 7610.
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
            // One hundred twenty bytes from 7746, ending at 7866, the offset of slot 361.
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
            // One byte at 7945; slot 366 starts at 7946.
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
            // Fifty-one bytes from 8010, ending at 8061.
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

        public static string GetString373()
        {
            // The last range backed by real bytes: 8083 + 23 = 8106. Every member after this one
            // uses offset 8106 with length 0, so the buffer must hold at least 8106 bytes for
            // those calls to return rather than throw.
            return Cache[373] ?? DecodeString(373, 8083, 23);
        }

        /// <summary>
        /// The ids from here on are read by callers, but their ranges and bytes are not part of this
        /// table: each getter keeps the form above and decodes nothing until data is assigned.
        /// </summary>
        public static string GetString374()
        {
            // Reads zero bytes at 8106, the end of the last real range. With a buffer of exactly
            // 8106 bytes this is still in range, because GetString allows an offset equal to the
            // array length when the count is 0. The result fills slot 374.
            return Cache[374] ?? DecodeString(374, 8106, 0);
        }

        public static string GetString375()
        {
            // Same zero-length form as slot 374. Each of these slots is still filled separately,
            // on its own first call.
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
            // Slot 384 follows the same pattern: one array read once filled, and the single decode
            // call on the first read.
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
            // Slots 374 through 404 form one unbroken run of getters that all read offset 8106
            // with length 0.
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
            // Slot numbers jump from 404 to 415 here. Slots 405 to 412 are read by the TextAt
            // members further down. Cache elements that no member of this class reads, such as
            // 413, 414 and 420, stay null here but still count toward the array length.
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
            // Reads slot 421. The nearby getters skip 420, 422 and 423, so slot numbers in this
            // stretch do not follow one another.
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
            // Slot 454 follows slot 426 directly in this class; no member reads the indices
            // between them.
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
            // Slot 502, then 508 to 510. As elsewhere, the index inside the body is what selects
            // the cache slot.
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
            // Part of the run 522 through 548, which has one getter for each index.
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
            // Slot 548 closes that run; the next getter reads 590.
            return Cache[548] ?? DecodeString(548, 8106, 0);
        }

        public static string GetString590()
        {
            // Slots 590 to 592, 597, 601 and 602 are the last GetString members before the TextAt
            // group.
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

        public static string TextAt405()
        {
            // Has a different prefix but the same body shape, and reads slot 405. With TextAt406
            // to TextAt412 it covers slots 405 through 412.
            return Cache[405] ?? DecodeString(405, 8106, 0);
        }

        public static string TextAt406()
        {
            return Cache[406] ?? DecodeString(406, 8106, 0);
        }

        public static string TextAt407()
        {
            return Cache[407] ?? DecodeString(407, 8106, 0);
        }

        public static string TextAt408()
        {
            return Cache[408] ?? DecodeString(408, 8106, 0);
        }

        public static string TextAt409()
        {
            return Cache[409] ?? DecodeString(409, 8106, 0);
        }

        public static string TextAt410()
        {
            return Cache[410] ?? DecodeString(410, 8106, 0);
        }

        public static string TextAt411()
        {
            return Cache[411] ?? DecodeString(411, 8106, 0);
        }

        public static string TextAt412()
        {
            return Cache[412] ?? DecodeString(412, 8106, 0);
        }

        public static string TextAt475()
        {
            // Reads slot 475, which lies between the GetString471 and GetString477 slots.
            return Cache[475] ?? DecodeString(475, 8106, 0);
        }

        public static string TextAt736()
        {
            // Starts a run of TextAt members for slots 736 through 747, one per index.
            return Cache[736] ?? DecodeString(736, 8106, 0);
        }

        public static string TextAt737()
        {
            return Cache[737] ?? DecodeString(737, 8106, 0);
        }

        public static string TextAt738()
        {
            return Cache[738] ?? DecodeString(738, 8106, 0);
        }

        public static string TextAt739()
        {
            return Cache[739] ?? DecodeString(739, 8106, 0);
        }

        public static string TextAt740()
        {
            return Cache[740] ?? DecodeString(740, 8106, 0);
        }

        public static string TextAt741()
        {
            return Cache[741] ?? DecodeString(741, 8106, 0);
        }

        public static string TextAt742()
        {
            return Cache[742] ?? DecodeString(742, 8106, 0);
        }

        public static string TextAt743()
        {
            return Cache[743] ?? DecodeString(743, 8106, 0);
        }

        public static string TextAt744()
        {
            return Cache[744] ?? DecodeString(744, 8106, 0);
        }

        public static string TextAt745()
        {
            return Cache[745] ?? DecodeString(745, 8106, 0);
        }

        public static string TextAt746()
        {
            return Cache[746] ?? DecodeString(746, 8106, 0);
        }

        /// <summary>
        /// The last of the TextAt run at slot 747; GetString748 continues from the next index.
        /// </summary>
        public static string TextAt747()
        {
            return Cache[747] ?? DecodeString(747, 8106, 0);
        }

        public static string GetString748()
        {
            // Slots 748 to 750 go back to the GetString prefix; after them the numbers jump to
            // 761.
            return Cache[748] ?? DecodeString(748, 8106, 0);
        }

        public static string GetString749()
        {
            return Cache[749] ?? DecodeString(749, 8106, 0);
        }

        public static string GetString750()
        {
            return Cache[750] ?? DecodeString(750, 8106, 0);
        }

        public static string GetString761()
        {
            // Part of the run 761 through 770, each reading the index its name carries.
            return Cache[761] ?? DecodeString(761, 8106, 0);
        }

        public static string GetString762()
        {
            return Cache[762] ?? DecodeString(762, 8106, 0);
        }

        public static string GetString763()
        {
            return Cache[763] ?? DecodeString(763, 8106, 0);
        }

        public static string GetString764()
        {
            return Cache[764] ?? DecodeString(764, 8106, 0);
        }

        public static string GetString765()
        {
            return Cache[765] ?? DecodeString(765, 8106, 0);
        }

        public static string GetString766()
        {
            return Cache[766] ?? DecodeString(766, 8106, 0);
        }

        public static string GetString767()
        {
            return Cache[767] ?? DecodeString(767, 8106, 0);
        }

        public static string GetString768()
        {
            return Cache[768] ?? DecodeString(768, 8106, 0);
        }

        public static string GetString769()
        {
            return Cache[769] ?? DecodeString(769, 8106, 0);
        }

        public static string GetString770()
        {
            return Cache[770] ?? DecodeString(770, 8106, 0);
        }

        public static string GetString783()
        {
            // Slot 783 stands alone; the next getter reads 811.
            return Cache[783] ?? DecodeString(783, 8106, 0);
        }

        public static string GetString811()
        {
            // Begins slots 811 through 841, one per index, the last numbered GetString run.
            return Cache[811] ?? DecodeString(811, 8106, 0);
        }

        public static string GetString812()
        {
            return Cache[812] ?? DecodeString(812, 8106, 0);
        }

        public static string GetString813()
        {
            return Cache[813] ?? DecodeString(813, 8106, 0);
        }

        public static string GetString814()
        {
            return Cache[814] ?? DecodeString(814, 8106, 0);
        }

        public static string GetString815()
        {
            return Cache[815] ?? DecodeString(815, 8106, 0);
        }

        public static string GetString816()
        {
            return Cache[816] ?? DecodeString(816, 8106, 0);
        }

        public static string GetString817()
        {
            return Cache[817] ?? DecodeString(817, 8106, 0);
        }

        public static string GetString818()
        {
            return Cache[818] ?? DecodeString(818, 8106, 0);
        }

        public static string GetString819()
        {
            return Cache[819] ?? DecodeString(819, 8106, 0);
        }

        public static string GetString820()
        {
            return Cache[820] ?? DecodeString(820, 8106, 0);
        }

        public static string GetString821()
        {
            return Cache[821] ?? DecodeString(821, 8106, 0);
        }

        public static string GetString822()
        {
            return Cache[822] ?? DecodeString(822, 8106, 0);
        }

        public static string GetString823()
        {
            return Cache[823] ?? DecodeString(823, 8106, 0);
        }

        public static string GetString824()
        {
            return Cache[824] ?? DecodeString(824, 8106, 0);
        }

        public static string GetString825()
        {
            return Cache[825] ?? DecodeString(825, 8106, 0);
        }

        public static string GetString826()
        {
            return Cache[826] ?? DecodeString(826, 8106, 0);
        }

        public static string GetString827()
        {
            return Cache[827] ?? DecodeString(827, 8106, 0);
        }

        public static string GetString828()
        {
            return Cache[828] ?? DecodeString(828, 8106, 0);
        }

        public static string GetString829()
        {
            return Cache[829] ?? DecodeString(829, 8106, 0);
        }

        public static string GetString830()
        {
            return Cache[830] ?? DecodeString(830, 8106, 0);
        }

        public static string GetString831()
        {
            return Cache[831] ?? DecodeString(831, 8106, 0);
        }

        public static string GetString832()
        {
            return Cache[832] ?? DecodeString(832, 8106, 0);
        }

        public static string GetString833()
        {
            return Cache[833] ?? DecodeString(833, 8106, 0);
        }

        public static string GetString834()
        {
            return Cache[834] ?? DecodeString(834, 8106, 0);
        }

        public static string GetString835()
        {
            return Cache[835] ?? DecodeString(835, 8106, 0);
        }

        public static string GetString836()
        {
            return Cache[836] ?? DecodeString(836, 8106, 0);
        }

        public static string GetString837()
        {
            return Cache[837] ?? DecodeString(837, 8106, 0);
        }

        public static string GetString838()
        {
            return Cache[838] ?? DecodeString(838, 8106, 0);
        }

        public static string GetString839()
        {
            return Cache[839] ?? DecodeString(839, 8106, 0);
        }

        public static string GetString840()
        {
            return Cache[840] ?? DecodeString(840, 8106, 0);
        }

        public static string GetString841()
        {
            // Slot 841 is the last member whose name carries its slot number. From here to slot
            // 1144, the index in each body is the only way to tell which slot a member reads.
            return Cache[841] ?? DecodeString(841, 8106, 0);
        }

        public static string @as()
        {
            // The @ prefix lets the C# keyword as serve as a method name, so callers write
            // StringTable.@as() and get slot 842.
            return Cache[842] ?? DecodeString(842, 8106, 0);
        }

        public static string @do()
        {
            // Uses the same keyword escape as @as and reads slot 843.
            return Cache[843] ?? DecodeString(843, 8106, 0);
        }

        public static string BC()
        {
            // Reads slot 844. From here the slots rise by one with each member down to 1144,
            // whatever the letters in the names.
            return Cache[844] ?? DecodeString(844, 8106, 0);
        }

        public static string BD()
        {
            return Cache[845] ?? DecodeString(845, 8106, 0);
        }

        public static string BE()
        {
            return Cache[846] ?? DecodeString(846, 8106, 0);
        }

        public static string BF()
        {
            return Cache[847] ?? DecodeString(847, 8106, 0);
        }

        public static string BG()
        {
            return Cache[848] ?? DecodeString(848, 8106, 0);
        }

        public static string BH()
        {
            return Cache[849] ?? DecodeString(849, 8106, 0);
        }

        public static string BI()
        {
            return Cache[850] ?? DecodeString(850, 8106, 0);
        }

        public static string BJ()
        {
            return Cache[851] ?? DecodeString(851, 8106, 0);
        }

        public static string BK()
        {
            return Cache[852] ?? DecodeString(852, 8106, 0);
        }

        public static string BL()
        {
            return Cache[853] ?? DecodeString(853, 8106, 0);
        }

        public static string BM()
        {
            return Cache[854] ?? DecodeString(854, 8106, 0);
        }

        public static string BN()
        {
            return Cache[855] ?? DecodeString(855, 8106, 0);
        }

        public static string BO()
        {
            return Cache[856] ?? DecodeString(856, 8106, 0);
        }

        public static string BP()
        {
            return Cache[857] ?? DecodeString(857, 8106, 0);
        }

        public static string BQ()
        {
            return Cache[858] ?? DecodeString(858, 8106, 0);
        }

        public static string BR()
        {
            return Cache[859] ?? DecodeString(859, 8106, 0);
        }

        public static string BS()
        {
            return Cache[860] ?? DecodeString(860, 8106, 0);
        }

        public static string BT()
        {
            return Cache[861] ?? DecodeString(861, 8106, 0);
        }

        public static string BU()
        {
            return Cache[862] ?? DecodeString(862, 8106, 0);
        }

        public static string BV()
        {
            return Cache[863] ?? DecodeString(863, 8106, 0);
        }

        public static string BW()
        {
            return Cache[864] ?? DecodeString(864, 8106, 0);
        }

        public static string BX()
        {
            return Cache[865] ?? DecodeString(865, 8106, 0);
        }

        public static string BY()
        {
            return Cache[866] ?? DecodeString(866, 8106, 0);
        }

        public static string BZ()
        {
            // Reads slot 867; the next member, Bc, reads 868.
            return Cache[867] ?? DecodeString(867, 8106, 0);
        }

        public static string Bc()
        {
            // C# names are case-sensitive, so Bc and BC are separate members: this one reads slot
            // 868, and BC reads 844.
            return Cache[868] ?? DecodeString(868, 8106, 0);
        }

        public static string Bd()
        {
            return Cache[869] ?? DecodeString(869, 8106, 0);
        }

        public static string Be()
        {
            return Cache[870] ?? DecodeString(870, 8106, 0);
        }

        public static string Bf()
        {
            return Cache[871] ?? DecodeString(871, 8106, 0);
        }

        public static string Bg()
        {
            return Cache[872] ?? DecodeString(872, 8106, 0);
        }

        public static string Bh()
        {
            return Cache[873] ?? DecodeString(873, 8106, 0);
        }

        public static string Bi()
        {
            return Cache[874] ?? DecodeString(874, 8106, 0);
        }

        public static string Bj()
        {
            return Cache[875] ?? DecodeString(875, 8106, 0);
        }

        public static string Bk()
        {
            return Cache[876] ?? DecodeString(876, 8106, 0);
        }

        public static string Bl()
        {
            return Cache[877] ?? DecodeString(877, 8106, 0);
        }

        public static string Bm()
        {
            return Cache[878] ?? DecodeString(878, 8106, 0);
        }

        public static string Bn()
        {
            return Cache[879] ?? DecodeString(879, 8106, 0);
        }

        public static string Bo()
        {
            return Cache[880] ?? DecodeString(880, 8106, 0);
        }

        public static string Bp()
        {
            return Cache[881] ?? DecodeString(881, 8106, 0);
        }

        public static string Bq()
        {
            return Cache[882] ?? DecodeString(882, 8106, 0);
        }

        public static string Br()
        {
            return Cache[883] ?? DecodeString(883, 8106, 0);
        }

        public static string Bs()
        {
            return Cache[884] ?? DecodeString(884, 8106, 0);
        }

        public static string Bt()
        {
            return Cache[885] ?? DecodeString(885, 8106, 0);
        }

        public static string Bu()
        {
            return Cache[886] ?? DecodeString(886, 8106, 0);
        }

        public static string Bv()
        {
            return Cache[887] ?? DecodeString(887, 8106, 0);
        }

        public static string Bw()
        {
            return Cache[888] ?? DecodeString(888, 8106, 0);
        }

        public static string Bx()
        {
            return Cache[889] ?? DecodeString(889, 8106, 0);
        }

        public static string By()
        {
            return Cache[890] ?? DecodeString(890, 8106, 0);
        }

        public static string Bz()
        {
            return Cache[891] ?? DecodeString(891, 8106, 0);
        }

        public static string CA()
        {
            // Reads slot 892; Ca, further down, reads 913 despite the near-identical name.
            return Cache[892] ?? DecodeString(892, 8106, 0);
        }

        public static string CB()
        {
            return Cache[893] ?? DecodeString(893, 8106, 0);
        }

        public static string CC()
        {
            return Cache[894] ?? DecodeString(894, 8106, 0);
        }

        public static string CD()
        {
            return Cache[895] ?? DecodeString(895, 8106, 0);
        }

        public static string CE()
        {
            return Cache[896] ?? DecodeString(896, 8106, 0);
        }

        public static string CF()
        {
            return Cache[897] ?? DecodeString(897, 8106, 0);
        }

        public static string CG()
        {
            return Cache[898] ?? DecodeString(898, 8106, 0);
        }

        public static string CH()
        {
            return Cache[899] ?? DecodeString(899, 8106, 0);
        }

        public static string CI()
        {
            return Cache[900] ?? DecodeString(900, 8106, 0);
        }

        public static string CJ()
        {
            return Cache[901] ?? DecodeString(901, 8106, 0);
        }

        public static string CK()
        {
            return Cache[902] ?? DecodeString(902, 8106, 0);
        }

        public static string CL()
        {
            return Cache[903] ?? DecodeString(903, 8106, 0);
        }

        public static string CM()
        {
            return Cache[904] ?? DecodeString(904, 8106, 0);
        }

        public static string CN()
        {
            return Cache[905] ?? DecodeString(905, 8106, 0);
        }

        public static string CO()
        {
            return Cache[906] ?? DecodeString(906, 8106, 0);
        }

        public static string CP()
        {
            return Cache[907] ?? DecodeString(907, 8106, 0);
        }

        public static string CQ()
        {
            return Cache[908] ?? DecodeString(908, 8106, 0);
        }

        public static string CR()
        {
            return Cache[909] ?? DecodeString(909, 8106, 0);
        }

        public static string CS()
        {
            return Cache[910] ?? DecodeString(910, 8106, 0);
        }

        public static string CT()
        {
            return Cache[911] ?? DecodeString(911, 8106, 0);
        }

        public static string CU()
        {
            return Cache[912] ?? DecodeString(912, 8106, 0);
        }

        public static string Ca()
        {
            // Reads slot 913, distinct from CA's slot 892.
            return Cache[913] ?? DecodeString(913, 8106, 0);
        }

        public static string Cb()
        {
            return Cache[914] ?? DecodeString(914, 8106, 0);
        }

        public static string Cc()
        {
            return Cache[915] ?? DecodeString(915, 8106, 0);
        }

        public static string Cd()
        {
            return Cache[916] ?? DecodeString(916, 8106, 0);
        }

        public static string Ce()
        {
            return Cache[917] ?? DecodeString(917, 8106, 0);
        }

        public static string Cf()
        {
            return Cache[918] ?? DecodeString(918, 8106, 0);
        }

        public static string Cg()
        {
            return Cache[919] ?? DecodeString(919, 8106, 0);
        }

        public static string Ch()
        {
            return Cache[920] ?? DecodeString(920, 8106, 0);
        }

        public static string Ci()
        {
            return Cache[921] ?? DecodeString(921, 8106, 0);
        }

        public static string Cj()
        {
            return Cache[922] ?? DecodeString(922, 8106, 0);
        }

        public static string Ck()
        {
            return Cache[923] ?? DecodeString(923, 8106, 0);
        }

        public static string Cl()
        {
            return Cache[924] ?? DecodeString(924, 8106, 0);
        }

        public static string Cm()
        {
            return Cache[925] ?? DecodeString(925, 8106, 0);
        }

        public static string Cn()
        {
            return Cache[926] ?? DecodeString(926, 8106, 0);
        }

        public static string Co()
        {
            return Cache[927] ?? DecodeString(927, 8106, 0);
        }

        public static string Cp()
        {
            return Cache[928] ?? DecodeString(928, 8106, 0);
        }

        public static string Cq()
        {
            return Cache[929] ?? DecodeString(929, 8106, 0);
        }

        public static string Cr()
        {
            return Cache[930] ?? DecodeString(930, 8106, 0);
        }

        public static string Cs()
        {
            return Cache[931] ?? DecodeString(931, 8106, 0);
        }

        public static string Ct()
        {
            return Cache[932] ?? DecodeString(932, 8106, 0);
        }

        public static string DW()
        {
            // Reads slot 933; Dw reads 934, and the two differ only in case.
            return Cache[933] ?? DecodeString(933, 8106, 0);
        }

        public static string Dw()
        {
            // Slot 934, next to DW's 933.
            return Cache[934] ?? DecodeString(934, 8106, 0);
        }

        public static string Dy()
        {
            return Cache[935] ?? DecodeString(935, 8106, 0);
        }

        public static string EB()
        {
            return Cache[936] ?? DecodeString(936, 8106, 0);
        }

        public static string ET()
        {
            return Cache[937] ?? DecodeString(937, 8106, 0);
        }

        public static string EU()
        {
            return Cache[938] ?? DecodeString(938, 8106, 0);
        }

        public static string EV()
        {
            return Cache[939] ?? DecodeString(939, 8106, 0);
        }

        public static string Eh()
        {
            return Cache[940] ?? DecodeString(940, 8106, 0);
        }

        public static string Ej()
        {
            return Cache[941] ?? DecodeString(941, 8106, 0);
        }

        public static string Eu()
        {
            return Cache[942] ?? DecodeString(942, 8106, 0);
        }

        public static string Ey()
        {
            return Cache[943] ?? DecodeString(943, 8106, 0);
        }

        public static string FA()
        {
            // Reads slot 944, the first of the F-prefixed members, which run to slot 961.
            return Cache[944] ?? DecodeString(944, 8106, 0);
        }

        public static string FB()
        {
            return Cache[945] ?? DecodeString(945, 8106, 0);
        }

        public static string FC()
        {
            return Cache[946] ?? DecodeString(946, 8106, 0);
        }

        public static string FD()
        {
            return Cache[947] ?? DecodeString(947, 8106, 0);
        }

        public static string FE()
        {
            return Cache[948] ?? DecodeString(948, 8106, 0);
        }

        public static string FF()
        {
            return Cache[949] ?? DecodeString(949, 8106, 0);
        }

        public static string FG()
        {
            return Cache[950] ?? DecodeString(950, 8106, 0);
        }

        public static string FH()
        {
            return Cache[951] ?? DecodeString(951, 8106, 0);
        }

        public static string FP()
        {
            return Cache[952] ?? DecodeString(952, 8106, 0);
        }

        public static string Fa()
        {
            return Cache[953] ?? DecodeString(953, 8106, 0);
        }

        public static string Fb()
        {
            return Cache[954] ?? DecodeString(954, 8106, 0);
        }

        public static string Fc()
        {
            return Cache[955] ?? DecodeString(955, 8106, 0);
        }

        public static string Fd()
        {
            return Cache[956] ?? DecodeString(956, 8106, 0);
        }

        public static string Fe()
        {
            return Cache[957] ?? DecodeString(957, 8106, 0);
        }

        public static string Ff()
        {
            return Cache[958] ?? DecodeString(958, 8106, 0);
        }

        public static string Fg()
        {
            return Cache[959] ?? DecodeString(959, 8106, 0);
        }

        public static string Fk()
        {
            return Cache[960] ?? DecodeString(960, 8106, 0);
        }

        public static string Fq()
        {
            return Cache[961] ?? DecodeString(961, 8106, 0);
        }

        /// <summary>
        /// Reads slot 962; the G-prefixed members here cover 962 through 973.
        /// </summary>
        public static string GT()
        {
            return Cache[962] ?? DecodeString(962, 8106, 0);
        }

        public static string GU()
        {
            return Cache[963] ?? DecodeString(963, 8106, 0);
        }

        public static string GV()
        {
            return Cache[964] ?? DecodeString(964, 8106, 0);
        }

        public static string GW()
        {
            return Cache[965] ?? DecodeString(965, 8106, 0);
        }

        public static string GX()
        {
            return Cache[966] ?? DecodeString(966, 8106, 0);
        }

        public static string GY()
        {
            return Cache[967] ?? DecodeString(967, 8106, 0);
        }

        public static string Gt()
        {
            return Cache[968] ?? DecodeString(968, 8106, 0);
        }

        public static string Gu()
        {
            return Cache[969] ?? DecodeString(969, 8106, 0);
        }

        public static string Gv()
        {
            return Cache[970] ?? DecodeString(970, 8106, 0);
        }

        public static string Gw()
        {
            return Cache[971] ?? DecodeString(971, 8106, 0);
        }

        public static string Gx()
        {
            return Cache[972] ?? DecodeString(972, 8106, 0);
        }

        public static string Gy()
        {
            return Cache[973] ?? DecodeString(973, 8106, 0);
        }

        public static string TextAt400()
        {
            // Reads slot 974, not 400: the number in this name does not give the index, unlike
            // TextAt405, which reads 405. TextAt400 through TextAt404 cover slots 974 to 978.
            return Cache[974] ?? DecodeString(974, 8106, 0);
        }

        public static string TextAt401()
        {
            return Cache[975] ?? DecodeString(975, 8106, 0);
        }

        public static string TextAt402()
        {
            return Cache[976] ?? DecodeString(976, 8106, 0);
        }

        public static string TextAt403()
        {
            return Cache[977] ?? DecodeString(977, 8106, 0);
        }

        public static string TextAt404()
        {
            // Reads slot 978, the last of the five TextAt members that read slots in the 970s.
            return Cache[978] ?? DecodeString(978, 8106, 0);
        }

        public static string W()
        {
            // Reads slot 979; the one-letter W and X read 979 and 980.
            return Cache[979] ?? DecodeString(979, 8106, 0);
        }

        public static string X()
        {
            // Reads slot 980; lowercase x, further down, reads 1144.
            return Cache[980] ?? DecodeString(980, 8106, 0);
        }

        public static string aJ()
        {
            return Cache[981] ?? DecodeString(981, 8106, 0);
        }

        public static string aK()
        {
            return Cache[982] ?? DecodeString(982, 8106, 0);
        }

        public static string aL()
        {
            return Cache[983] ?? DecodeString(983, 8106, 0);
        }

        public static string aM()
        {
            return Cache[984] ?? DecodeString(984, 8106, 0);
        }

        public static string aN()
        {
            return Cache[985] ?? DecodeString(985, 8106, 0);
        }

        public static string aO()
        {
            return Cache[986] ?? DecodeString(986, 8106, 0);
        }

        public static string aP()
        {
            return Cache[987] ?? DecodeString(987, 8106, 0);
        }

        public static string aQ()
        {
            return Cache[988] ?? DecodeString(988, 8106, 0);
        }

        public static string aR()
        {
            return Cache[989] ?? DecodeString(989, 8106, 0);
        }

        public static string aS()
        {
            return Cache[990] ?? DecodeString(990, 8106, 0);
        }

        public static string aT()
        {
            return Cache[991] ?? DecodeString(991, 8106, 0);
        }

        public static string aU()
        {
            return Cache[992] ?? DecodeString(992, 8106, 0);
        }

        public static string aV()
        {
            return Cache[993] ?? DecodeString(993, 8106, 0);
        }

        public static string aW()
        {
            return Cache[994] ?? DecodeString(994, 8106, 0);
        }

        public static string aX()
        {
            return Cache[995] ?? DecodeString(995, 8106, 0);
        }

        public static string aY()
        {
            return Cache[996] ?? DecodeString(996, 8106, 0);
        }

        public static string aZ()
        {
            return Cache[997] ?? DecodeString(997, 8106, 0);
        }

        public static string ai()
        {
            return Cache[998] ?? DecodeString(998, 8106, 0);
        }

        public static string aj()
        {
            return Cache[999] ?? DecodeString(999, 8106, 0);
        }

        public static string ak()
        {
            // Reads slot 1000, the first four-digit index; Cache needs far more elements than that
            // for the members below.
            return Cache[1000] ?? DecodeString(1000, 8106, 0);
        }

        public static string al()
        {
            return Cache[1001] ?? DecodeString(1001, 8106, 0);
        }

        public static string am()
        {
            return Cache[1002] ?? DecodeString(1002, 8106, 0);
        }

        public static string an()
        {
            return Cache[1003] ?? DecodeString(1003, 8106, 0);
        }

        public static string ao()
        {
            return Cache[1004] ?? DecodeString(1004, 8106, 0);
        }

        public static string ap()
        {
            return Cache[1005] ?? DecodeString(1005, 8106, 0);
        }

        public static string aq()
        {
            return Cache[1006] ?? DecodeString(1006, 8106, 0);
        }

        public static string ar()
        {
            return Cache[1007] ?? DecodeString(1007, 8106, 0);
        }

        public static string at()
        {
            return Cache[1008] ?? DecodeString(1008, 8106, 0);
        }

        public static string au()
        {
            return Cache[1009] ?? DecodeString(1009, 8106, 0);
        }

        public static string av()
        {
            return Cache[1010] ?? DecodeString(1010, 8106, 0);
        }

        public static string aw()
        {
            return Cache[1011] ?? DecodeString(1011, 8106, 0);
        }

        public static string ax()
        {
            return Cache[1012] ?? DecodeString(1012, 8106, 0);
        }

        public static string ay()
        {
            return Cache[1013] ?? DecodeString(1013, 8106, 0);
        }

        public static string az()
        {
            return Cache[1014] ?? DecodeString(1014, 8106, 0);
        }

        public static string bA()
        {
            // Reads slot 1015, continuing the consecutive run without a break.
            return Cache[1015] ?? DecodeString(1015, 8106, 0);
        }

        public static string bB()
        {
            return Cache[1016] ?? DecodeString(1016, 8106, 0);
        }

        public static string bM()
        {
            return Cache[1017] ?? DecodeString(1017, 8106, 0);
        }

        public static string bN()
        {
            return Cache[1018] ?? DecodeString(1018, 8106, 0);
        }

        public static string bO()
        {
            return Cache[1019] ?? DecodeString(1019, 8106, 0);
        }

        public static string bP()
        {
            return Cache[1020] ?? DecodeString(1020, 8106, 0);
        }

        public static string bQ()
        {
            return Cache[1021] ?? DecodeString(1021, 8106, 0);
        }

        public static string bR()
        {
            return Cache[1022] ?? DecodeString(1022, 8106, 0);
        }

        public static string bS()
        {
            return Cache[1023] ?? DecodeString(1023, 8106, 0);
        }

        public static string bT()
        {
            return Cache[1024] ?? DecodeString(1024, 8106, 0);
        }

        public static string bU()
        {
            return Cache[1025] ?? DecodeString(1025, 8106, 0);
        }

        public static string bV()
        {
            return Cache[1026] ?? DecodeString(1026, 8106, 0);
        }

        public static string bW()
        {
            return Cache[1027] ?? DecodeString(1027, 8106, 0);
        }

        public static string bX()
        {
            return Cache[1028] ?? DecodeString(1028, 8106, 0);
        }

        public static string bY()
        {
            return Cache[1029] ?? DecodeString(1029, 8106, 0);
        }

        public static string bZ()
        {
            return Cache[1030] ?? DecodeString(1030, 8106, 0);
        }

        public static string ba()
        {
            return Cache[1031] ?? DecodeString(1031, 8106, 0);
        }

        public static string bb()
        {
            return Cache[1032] ?? DecodeString(1032, 8106, 0);
        }

        public static string bf()
        {
            return Cache[1033] ?? DecodeString(1033, 8106, 0);
        }

        public static string bk()
        {
            return Cache[1034] ?? DecodeString(1034, 8106, 0);
        }

        public static string bm()
        {
            return Cache[1035] ?? DecodeString(1035, 8106, 0);
        }

        public static string bn()
        {
            return Cache[1036] ?? DecodeString(1036, 8106, 0);
        }

        public static string bo()
        {
            return Cache[1037] ?? DecodeString(1037, 8106, 0);
        }

        public static string bp()
        {
            return Cache[1038] ?? DecodeString(1038, 8106, 0);
        }

        public static string bq()
        {
            return Cache[1039] ?? DecodeString(1039, 8106, 0);
        }

        public static string br()
        {
            return Cache[1040] ?? DecodeString(1040, 8106, 0);
        }

        public static string bs()
        {
            return Cache[1041] ?? DecodeString(1041, 8106, 0);
        }

        public static string bt()
        {
            return Cache[1042] ?? DecodeString(1042, 8106, 0);
        }

        public static string bu()
        {
            return Cache[1043] ?? DecodeString(1043, 8106, 0);
        }

        public static string bv()
        {
            return Cache[1044] ?? DecodeString(1044, 8106, 0);
        }

        public static string bw()
        {
            return Cache[1045] ?? DecodeString(1045, 8106, 0);
        }

        public static string bx()
        {
            return Cache[1046] ?? DecodeString(1046, 8106, 0);
        }

        public static string by()
        {
            return Cache[1047] ?? DecodeString(1047, 8106, 0);
        }

        public static string bz()
        {
            return Cache[1048] ?? DecodeString(1048, 8106, 0);
        }

        public static string ct()
        {
            // Reads slot 1049; the d-prefixed members that follow cover 1050 through 1075.
            return Cache[1049] ?? DecodeString(1049, 8106, 0);
        }

        public static string dC()
        {
            return Cache[1050] ?? DecodeString(1050, 8106, 0);
        }

        public static string dE()
        {
            return Cache[1051] ?? DecodeString(1051, 8106, 0);
        }

        public static string dF()
        {
            return Cache[1052] ?? DecodeString(1052, 8106, 0);
        }

        public static string dG()
        {
            return Cache[1053] ?? DecodeString(1053, 8106, 0);
        }

        public static string dH()
        {
            return Cache[1054] ?? DecodeString(1054, 8106, 0);
        }

        public static string dI()
        {
            return Cache[1055] ?? DecodeString(1055, 8106, 0);
        }

        public static string dJ()
        {
            return Cache[1056] ?? DecodeString(1056, 8106, 0);
        }

        public static string dK()
        {
            return Cache[1057] ?? DecodeString(1057, 8106, 0);
        }

        public static string dL()
        {
            return Cache[1058] ?? DecodeString(1058, 8106, 0);
        }

        public static string dM()
        {
            return Cache[1059] ?? DecodeString(1059, 8106, 0);
        }

        public static string dN()
        {
            return Cache[1060] ?? DecodeString(1060, 8106, 0);
        }

        public static string dO()
        {
            return Cache[1061] ?? DecodeString(1061, 8106, 0);
        }

        public static string dP()
        {
            return Cache[1062] ?? DecodeString(1062, 8106, 0);
        }

        public static string da()
        {
            return Cache[1063] ?? DecodeString(1063, 8106, 0);
        }

        public static string de()
        {
            return Cache[1064] ?? DecodeString(1064, 8106, 0);
        }

        public static string df()
        {
            return Cache[1065] ?? DecodeString(1065, 8106, 0);
        }

        public static string dg()
        {
            return Cache[1066] ?? DecodeString(1066, 8106, 0);
        }

        public static string dh()
        {
            return Cache[1067] ?? DecodeString(1067, 8106, 0);
        }

        public static string di()
        {
            return Cache[1068] ?? DecodeString(1068, 8106, 0);
        }

        public static string dj()
        {
            return Cache[1069] ?? DecodeString(1069, 8106, 0);
        }

        public static string dk()
        {
            return Cache[1070] ?? DecodeString(1070, 8106, 0);
        }

        public static string dl()
        {
            return Cache[1071] ?? DecodeString(1071, 8106, 0);
        }

        public static string dm()
        {
            return Cache[1072] ?? DecodeString(1072, 8106, 0);
        }

        public static string dn()
        {
            return Cache[1073] ?? DecodeString(1073, 8106, 0);
        }

        public static string dp()
        {
            return Cache[1074] ?? DecodeString(1074, 8106, 0);
        }

        public static string dy()
        {
            return Cache[1075] ?? DecodeString(1075, 8106, 0);
        }

        public static string eH()
        {
            // Reads slot 1076, the first of the e-prefixed run that ends at slot 1115.
            return Cache[1076] ?? DecodeString(1076, 8106, 0);
        }

        public static string eI()
        {
            return Cache[1077] ?? DecodeString(1077, 8106, 0);
        }

        public static string eJ()
        {
            return Cache[1078] ?? DecodeString(1078, 8106, 0);
        }

        public static string eK()
        {
            return Cache[1079] ?? DecodeString(1079, 8106, 0);
        }

        public static string eL()
        {
            return Cache[1080] ?? DecodeString(1080, 8106, 0);
        }

        public static string eM()
        {
            return Cache[1081] ?? DecodeString(1081, 8106, 0);
        }

        public static string eN()
        {
            return Cache[1082] ?? DecodeString(1082, 8106, 0);
        }

        public static string eO()
        {
            return Cache[1083] ?? DecodeString(1083, 8106, 0);
        }

        public static string eP()
        {
            return Cache[1084] ?? DecodeString(1084, 8106, 0);
        }

        public static string eQ()
        {
            return Cache[1085] ?? DecodeString(1085, 8106, 0);
        }

        public static string eR()
        {
            return Cache[1086] ?? DecodeString(1086, 8106, 0);
        }

        public static string eS()
        {
            return Cache[1087] ?? DecodeString(1087, 8106, 0);
        }

        public static string eT()
        {
            return Cache[1088] ?? DecodeString(1088, 8106, 0);
        }

        public static string eU()
        {
            return Cache[1089] ?? DecodeString(1089, 8106, 0);
        }

        public static string eV()
        {
            return Cache[1090] ?? DecodeString(1090, 8106, 0);
        }

        public static string eW()
        {
            return Cache[1091] ?? DecodeString(1091, 8106, 0);
        }

        public static string eX()
        {
            return Cache[1092] ?? DecodeString(1092, 8106, 0);
        }

        public static string eY()
        {
            return Cache[1093] ?? DecodeString(1093, 8106, 0);
        }

        public static string eZ()
        {
            return Cache[1094] ?? DecodeString(1094, 8106, 0);
        }

        public static string ec()
        {
            return Cache[1095] ?? DecodeString(1095, 8106, 0);
        }

        public static string ed()
        {
            return Cache[1096] ?? DecodeString(1096, 8106, 0);
        }

        public static string eh()
        {
            return Cache[1097] ?? DecodeString(1097, 8106, 0);
        }

        public static string ei()
        {
            return Cache[1098] ?? DecodeString(1098, 8106, 0);
        }

        public static string ej()
        {
            return Cache[1099] ?? DecodeString(1099, 8106, 0);
        }

        public static string ek()
        {
            return Cache[1100] ?? DecodeString(1100, 8106, 0);
        }

        public static string el()
        {
            return Cache[1101] ?? DecodeString(1101, 8106, 0);
        }

        public static string em()
        {
            return Cache[1102] ?? DecodeString(1102, 8106, 0);
        }

        public static string en()
        {
            return Cache[1103] ?? DecodeString(1103, 8106, 0);
        }

        public static string eo()
        {
            return Cache[1104] ?? DecodeString(1104, 8106, 0);
        }

        public static string ep()
        {
            return Cache[1105] ?? DecodeString(1105, 8106, 0);
        }

        public static string eq()
        {
            return Cache[1106] ?? DecodeString(1106, 8106, 0);
        }

        public static string er()
        {
            return Cache[1107] ?? DecodeString(1107, 8106, 0);
        }

        public static string es()
        {
            return Cache[1108] ?? DecodeString(1108, 8106, 0);
        }

        public static string et()
        {
            return Cache[1109] ?? DecodeString(1109, 8106, 0);
        }

        public static string eu()
        {
            return Cache[1110] ?? DecodeString(1110, 8106, 0);
        }

        public static string ev()
        {
            return Cache[1111] ?? DecodeString(1111, 8106, 0);
        }

        public static string ew()
        {
            return Cache[1112] ?? DecodeString(1112, 8106, 0);
        }

        public static string ex()
        {
            return Cache[1113] ?? DecodeString(1113, 8106, 0);
        }

        public static string ey()
        {
            return Cache[1114] ?? DecodeString(1114, 8106, 0);
        }

        public static string ez()
        {
            return Cache[1115] ?? DecodeString(1115, 8106, 0);
        }

        public static string fG()
        {
            // Reads slot 1116; the f-prefixed members here run to slot 1131.
            return Cache[1116] ?? DecodeString(1116, 8106, 0);
        }

        public static string fH()
        {
            return Cache[1117] ?? DecodeString(1117, 8106, 0);
        }

        public static string fI()
        {
            return Cache[1118] ?? DecodeString(1118, 8106, 0);
        }

        public static string fJ()
        {
            return Cache[1119] ?? DecodeString(1119, 8106, 0);
        }

        public static string fK()
        {
            return Cache[1120] ?? DecodeString(1120, 8106, 0);
        }

        public static string fL()
        {
            return Cache[1121] ?? DecodeString(1121, 8106, 0);
        }

        public static string fM()
        {
            return Cache[1122] ?? DecodeString(1122, 8106, 0);
        }

        public static string fN()
        {
            return Cache[1123] ?? DecodeString(1123, 8106, 0);
        }

        public static string ff()
        {
            return Cache[1124] ?? DecodeString(1124, 8106, 0);
        }

        public static string fg()
        {
            return Cache[1125] ?? DecodeString(1125, 8106, 0);
        }

        public static string fh()
        {
            return Cache[1126] ?? DecodeString(1126, 8106, 0);
        }

        public static string fj()
        {
            return Cache[1127] ?? DecodeString(1127, 8106, 0);
        }

        public static string fk()
        {
            return Cache[1128] ?? DecodeString(1128, 8106, 0);
        }

        public static string fl()
        {
            return Cache[1129] ?? DecodeString(1129, 8106, 0);
        }

        public static string fm()
        {
            return Cache[1130] ?? DecodeString(1130, 8106, 0);
        }

        public static string fn()
        {
            return Cache[1131] ?? DecodeString(1131, 8106, 0);
        }

        public static string gD()
        {
            // Reads slot 1132; the g-prefixed members cover 1132 through 1142.
            return Cache[1132] ?? DecodeString(1132, 8106, 0);
        }

        public static string gH()
        {
            return Cache[1133] ?? DecodeString(1133, 8106, 0);
        }

        public static string gI()
        {
            return Cache[1134] ?? DecodeString(1134, 8106, 0);
        }

        public static string gJ()
        {
            return Cache[1135] ?? DecodeString(1135, 8106, 0);
        }

        public static string gc()
        {
            return Cache[1136] ?? DecodeString(1136, 8106, 0);
        }

        public static string gd()
        {
            return Cache[1137] ?? DecodeString(1137, 8106, 0);
        }

        public static string gg()
        {
            return Cache[1138] ?? DecodeString(1138, 8106, 0);
        }

        public static string gh()
        {
            return Cache[1139] ?? DecodeString(1139, 8106, 0);
        }

        public static string gi()
        {
            return Cache[1140] ?? DecodeString(1140, 8106, 0);
        }

        public static string gj()
        {
            return Cache[1141] ?? DecodeString(1141, 8106, 0);
        }

        public static string gy()
        {
            return Cache[1142] ?? DecodeString(1142, 8106, 0);
        }

        public static string w()
        {
            // Lowercase w reads slot 1143, while uppercase W reads 979.
            return Cache[1143] ?? DecodeString(1143, 8106, 0);
        }

        public static string x()
        {
            // Reads slot 1144, the last slot reached through a method; slots 1145 to 1154 are read
            // through properties.
            return Cache[1144] ?? DecodeString(1144, 8106, 0);
        }

        /// <summary>
        /// An expression-bodied property rather than a method, with the same cache check on each
        /// read, so reading it twice decodes at most once. Its text comes from slot 1145 and the
        /// zero-length range at 8106.
        /// </summary>
        public static string PanelBridgeUnavailable => Cache[1145] ?? DecodeString(1145, 8106, 0);

        /// <summary>
        /// Reads slot 1146. It is cached apart from slot 1145, so filling one does not fill the
        /// other.
        /// </summary>
        public static string PanelBridgeUnavailableSuffix => Cache[1146] ?? DecodeString(1146, 8106, 0);

        /// <summary>
        /// Reads slot 1147. A property getter here runs no code other than the cache check and the
        /// first decode.
        /// </summary>
        public static string WebFeatureDisposeFailed => Cache[1147] ?? DecodeString(1147, 8106, 0);

        /// <summary>
        /// Reads slot 1148, decoded on first access like the members above.
        /// </summary>
        public static string WebViewInitFailed => Cache[1148] ?? DecodeString(1148, 8106, 0);

        /// <summary>
        /// Reads slot 1149. The matching suffix property reads 1150, and each is decoded on its own
        /// first read.
        /// </summary>
        public static string WebViewProcessFailedPrefix => Cache[1149] ?? DecodeString(1149, 8106, 0);

        /// <summary>
        /// Reads slot 1150, the partner index of the prefix property's 1149.
        /// </summary>
        public static string WebViewProcessFailedSuffix => Cache[1150] ?? DecodeString(1150, 8106, 0);

        /// <summary>
        /// Reads slot 1151; the suffix property beside it reads 1152.
        /// </summary>
        public static string WebViewUnavailablePrefix => Cache[1151] ?? DecodeString(1151, 8106, 0);

        /// <summary>
        /// Reads slot 1152, cached apart from slot 1151.
        /// </summary>
        public static string WebViewUnavailableSuffix => Cache[1152] ?? DecodeString(1152, 8106, 0);

        /// <summary>
        /// Reads slot 1153, the next-to-last index in the class.
        /// </summary>
        public static string RenderingDesignerUnavailable => Cache[1153] ?? DecodeString(1153, 8106, 0);

        /// <summary>
        /// The highest slot in the class is 1154, so Cache must have at least 1155 elements for
        /// this property to read it without IndexOutOfRangeException.
        /// </summary>
        public static string EventSessionUpdated => Cache[1154] ?? DecodeString(1154, 8106, 0);
    }

}
