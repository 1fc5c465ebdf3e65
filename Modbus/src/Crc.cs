/*
 * Computes 16- and 32-bit checksums over an array slice, a whole array or a stream, with the
 * algorithm chosen by a CrcType value. Every public overload turns its input into a lazy
 * IEnumerable<byte> and passes it to the protected ComputeCRC. That method's switch folds the
 * bytes through a per-byte update method, starting from a seed specific to the type, then applies
 * any final inversion or byte swap. Each table-driven update method builds its 256-entry table on
 * demand in a thread-static field. The SICK variant works bit by bit with no table and also needs
 * the previous byte, so it is looped by hand instead of through Aggregate.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Modbus
{
    /// <summary>
    /// Table-driven CRC calculator. Lookup tables are static per thread and built on first use, then
    /// set back to null at the end of each computation, so every call rebuilds the table it needs
    /// and no thread sees another's table half built or dropped.
    /// </summary>
    public class Crc
    {
        /// <summary>
        /// ComputeCRC switches on this value; a value outside the listed members falls to the
        /// default branch and yields 0.
        /// </summary>
        public enum CrcType
        {
            CRC_16,
            CRC_32,
            CRC_CCITT,
            CRC_Modbus,
            CRC_DNP,
            CRC_SICK,
            CRC_Kermit
        }

        /// <summary>
        /// XOR constants used while building the tables (and, for SICK, in each update step);
        /// changing one changes every checksum of the types that use it, and P_16 serves both
        /// CRC_16 and CRC_Modbus.
        /// </summary>
        public const uint P_16 = 0xA001;
        public const uint P_32 = 0xEDB88320;
        public const uint P_CCITT = 0x1021;
        public const uint P_DNP = 0xA6BC;
        public const uint P_KERMIT = 0x8408;
        public const uint P_SICK = 0x8005;

        /// <summary>
        /// ThreadStatic gives each thread its own copy of each table field, starting as null on
        /// every thread, so the lazy builds need no locking; a field initializer would only run on
        /// one thread, which is why the tables are filled on demand.
        /// </summary>
        [System.ThreadStatic]
        private static ushort[] crc_tab16;
        [System.ThreadStatic]
        private static uint[] crc_tab32;
        [System.ThreadStatic]
        private static ushort[] crc_tabccitt;
        [System.ThreadStatic]
        private static ushort[] crc_tabdnp;
        [System.ThreadStatic]
        private static ushort[] crc_tabkermit;

        /// <summary>
        /// Lazily yields the stream's bytes from its current position as the caller enumerates; any
        /// exception from ReadByte, including EndOfStreamException at the end, ends the sequence
        /// silently, so a failed read looks like a short stream.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<byte> StreamToIEnumerable(Stream stream)
        {
            var reader = new BinaryReader(stream);
            while (true)
            {
                byte b;
                try
                {
                    b = reader.ReadByte();
                } catch
                {
                    yield break;
                }

                yield return b;
            }
        }

        /// <summary>
        /// Yields the elements whose zero-based index lies in [start, start + length) and stops
        /// enumerating the source at index start + length, so a long source is not drained; e.g.
        /// start 2, length 3 over ten bytes yields indices 2, 3 and 4 and breaks at 5. Length 0
        /// yields nothing, and a source shorter than the range yields only what exists, without
        /// error.
        /// </summary>
        public static IEnumerable<byte> SubEnumerate(IEnumerable<byte> data, int start, int length)
        {
            var i = 0;
            foreach (var b in data)
            {
                if (i >= start && i < start + length)
                {
                    yield return b;
                }

                if (i == start + length)
                {
                    break;
                }

                i++;
            }
        }

        /// <summary>
        /// Bounds past the end of the array are not rejected; they just shorten the slice through
        /// SubEnumerate.
        /// </summary>
        public uint ComputeCRC(byte[] data, int start, int length, CrcType type)
        {
            return ComputeCRC(SubEnumerate(data, start, length), type);
        }

        public uint ComputeCRC(Stream data, CrcType type)
        {
            return ComputeCRC(StreamToIEnumerable(data), type);
        }

        /// <summary>
        /// The cast selects the protected IEnumerable overload; without it overload resolution
        /// would pick this method again and recurse endlessly.
        /// </summary>
        public uint ComputeCRC(byte[] data, CrcType type)
        {
            return ComputeCRC((IEnumerable<byte>) data, type);
        }

        /// <summary>
        /// 16-bit types fill only the low 16 bits of the result. An empty input never reaches an
        /// update method, so no table is built and only the seed and final steps apply: CRC_16
        /// gives 0, CRC_Modbus 0xFFFF, CRC_32 0.
        /// </summary>
        protected uint ComputeCRC(IEnumerable<byte> data, CrcType type)
        {
            uint result = 0;
            ushort crc16 = 0;
            ushort high = 0;

            switch (type)
            {
                case CrcType.CRC_16:
                    // Aggregate starts at 0 and passes the running CRC and each byte to
                    // update_crc_16; CRC_Modbus below uses the same update with seed 0xFFFF.
                    crc16 = data.Aggregate((ushort) 0, update_crc_16);
                    result = crc16;
                    crc_tab16 = null; //make sure we dump this for cleanup
                    break;

                case CrcType.CRC_SICK:
                    // Initialize CRC sequence
                    byte prev_byte = 0x0;
                    crc16 = 0x0000;

                    // Loop over each byte of input
                    foreach (var b in data)
                    {
                        // The previous byte feeds the high half of the XOR term, so bytes must be
                        // processed strictly in order; the first byte pairs with 0.
                        crc16 = update_crc_sick(crc16, b, prev_byte);
                        prev_byte = b;
                    }

                    // Swaps the two bytes: 0x1234 gives high 0x0012 and low 0x3400, so the result
                    // is 0x3412; CRC_Kermit and CRC_DNP repeat this swap.
                    high = (ushort) ((crc16 & 0xFF00) >> 8);
                    // low is declared in this section, but a C# switch block is one scope, so the
                    // Kermit and DNP sections assign and reuse it.
                    ushort low = (ushort) ((crc16 & 0xFF) << 8);

                    crc16 = (ushort) (high | low);
                    result = crc16;

                    break;
                case CrcType.CRC_Kermit:

                    // Same reflected table scheme as CRC_16 with the Kermit table and seed 0,
                    // followed by the byte swap.
                    crc16 = data.Aggregate((ushort) 0, update_crc_kermit);
                    high = (ushort) ((crc16 & 0xFF00) >> 8);
                    low = (ushort) ((crc16 & 0xFF) << 8);
                    crc16 = (ushort) (high | low);
                    crc_tabkermit = null;
                    result = crc16;
                    break;

                case CrcType.CRC_DNP:
                    crc16 = data.Aggregate((ushort) 0, update_crc_dnp);
                    // All 16 bits are inverted before the swap; for empty input 0 becomes 0xFFFF,
                    // which the swap leaves unchanged.
                    crc16 = (ushort) ~crc16;

                    high = (ushort) ((crc16 & 0xFF00) >> 8);
                    low = (ushort) ((crc16 & 0xFF) << 8);
                    crc16 = (ushort) (high | low);

                    crc_tabdnp = null;
                    result = crc16;
                    break;

                case CrcType.CRC_CCITT:
                    // The only MSB-first variant here: seed 0xFFFF, with no final inversion or
                    // swap.
                    crc16 = data.Aggregate((ushort) 0xFFFF, update_crc_ccitt);
                    crc_tabccitt = null;
                    result = crc16;
                    break;

                case CrcType.CRC_Modbus:
                    // Shares crc_tab16 with CRC_16, and only the 0xFFFF seed differs; the result
                    // is returned unswapped.
                    crc16 = data.Aggregate((ushort) 0xFFFF, update_crc_16);
                    crc_tab16 = null;
                    result = crc16;
                    break;

                case CrcType.CRC_32:
                    // Seed and final XOR are both 0xFFFFFFFF, so for empty input they cancel and
                    // the result is 0.
                    result = data.Aggregate(0xFFFFFFFF, update_crc_32);
                    crc_tab32 = null;
                    result ^= 0xFFFFFFFF;
                    break;

                default:
                    break;
            }

            return result;
        }


        /// <summary>
        /// MSB-first step: the top byte of crc XOR the input byte picks the entry, and crc shifts
        /// left 8 with the cast dropping bits pushed past bit 15. Since crc &gt;&gt; 8 is at most
        /// 0xFF, tmp is already a valid index without masking.
        /// </summary>
        private ushort update_crc_ccitt(ushort crc, byte c)
        {
            ushort short_c, tmp;
            short_c = (ushort) (0xFF & c);

            if (crc_tabccitt == null)
            {
                init_crcccitt_tab();
            }

            tmp = (ushort) ((crc >> 8) ^ short_c);
            crc = (ushort) ((crc << 8) ^ crc_tabccitt[tmp]);
            return crc;
        }

        /// <summary>
        /// Bitwise step with no table, so ComputeCRC has nothing to clear for SICK. Example: crc
        /// 0x8001, c 0x02, prev 0x01: 0x8001 &lt;&lt; 1 is 0x10002, XOR 0x8005 gives 0x18007,
        /// truncated to 0x8007, then XOR 0x0102 gives 0x8105.
        /// </summary>
        ushort update_crc_sick(ushort crc, byte c, byte prev_byte)
        {
            var short_c = (ushort) (0xFF & c);
            var short_p = (ushort) ((0xFF & prev_byte) << 8);

            if ((crc & 0x8000) != 0)
            {
                crc = (ushort) ((crc << 1) ^ P_SICK);
            }
            else
            {
                crc = (ushort) (crc << 1);
            }

            crc &= (0xFFFF);
            crc ^= (ushort) (short_c | short_p);

            return crc;
        }

        /// <summary>
        /// LSB-first step: the low byte of crc XOR the input picks the entry and crc shifts right
        /// 8; e.g. crc 0xFFFF with byte 0x01 gives tmp 0xFFFE, index 0xFE, new crc 0x00FF ^
        /// crc_tab16[0xFE].
        /// </summary>
        private ushort update_crc_16(ushort crc, byte c)
        {
            ushort short_c, tmp;
            short_c = (ushort) (0xFF & c);

            // Rebuilt here whenever ComputeCRC cleared it after an earlier computation on this
            // thread.
            if (crc_tab16 == null)
            {
                init_crc16_tab();
            }


            tmp = (ushort) (crc ^ short_c);
            crc = (ushort) ((crc >> 8) ^ crc_tab16[(tmp & 0xff)]);
            return crc;
        }

        /// <summary>
        /// Same step as update_crc_16, differing only in the table it indexes.
        /// </summary>
        private ushort update_crc_kermit(ushort crc, byte c)
        {
            ushort short_c, tmp;

            short_c = (ushort) (0xFF & c);

            if (crc_tabkermit == null)
            {
                init_crckermit_tab();
            }

            tmp = (ushort) (crc ^ short_c);
            crc = (ushort) ((crc >> 8) ^ crc_tabkermit[tmp & 0xff]);

            return crc;
        }

        /// <summary>
        /// Same LSB-first step as update_crc_16, over the DNP table.
        /// </summary>
        private ushort update_crc_dnp(ushort crc, byte c)
        {
            ushort short_c, tmp;

            short_c = (ushort) (0xFF & c);

            if (crc_tabdnp == null)
            {
                init_crcdnp_tab();
            }

            tmp = (ushort) (crc ^ short_c);
            crc = (ushort) ((crc >> 8) ^ crc_tabdnp[tmp & 0xff]);

            return crc;
        }

        /// <summary>
        /// 32-bit LSB-first step; tmp &amp; 0xff keeps the index in 0..255 although tmp holds 32
        /// bits.
        /// </summary>
        private uint update_crc_32(uint crc, byte c)
        {
            uint tmp;
            uint long_c;

            long_c = (uint) (0x000000ffL & c);

            if (crc_tab32 == null)
            {
                init_crc32_tab();
            }

            tmp = crc ^ long_c;
            crc = (crc >> 8) ^ crc_tab32[tmp & 0xff];

            return crc;
        }

        /// <summary>
        /// Entry i is byte i run through eight right-shifting CRC steps from 0: whenever the low
        /// bit of crc ^ c is 1, the shifted crc is XORed with P_16, and c shifts along so each of
        /// its bits is tested once. Entry 0 is always 0, since no bit triggers the XOR.
        /// </summary>
        private static void init_crc16_tab()
        {
            crc_tab16 = new ushort[256];

            for (var i = 0; i < 256; i++)
            {
                var crc = (ushort) 0;
                var c = (ushort) i;

                int j;

                for (j = 0; j < 8; j++)
                {
                    if (((crc ^ c) & 0x0001) != 0)
                    {
                        crc = (ushort) ((crc >> 1) ^ P_16);
                    }
                    else
                    {
                        crc = (ushort) (crc >> 1);
                    }

                    c = (ushort) (c >> 1);
                }

                crc_tab16[i] = crc;
            }
        }

        /// <summary>
        /// Same construction as init_crc16_tab, using P_KERMIT.
        /// </summary>
        private static void init_crckermit_tab()
        {
            int i, j;
            ushort crc, c;

            crc_tabkermit = new ushort[256];
            for (i = 0; i < 256; i++)
            {
                crc = 0;
                c = (ushort) i;

                for (j = 0; j < 8; j++)
                {
                    if (((crc ^ c) & 0x0001) != 0)
                    {
                        crc = (ushort) ((crc >> 1) ^ P_KERMIT);
                    }
                    else
                    {
                        crc = (ushort) (crc >> 1);
                    }

                    c = (ushort) (c >> 1);
                }

                crc_tabkermit[i] = crc;
            }
        }

        /// <summary>
        /// Same construction as init_crc16_tab, using P_DNP.
        /// </summary>
        private static void init_crcdnp_tab()
        {
            int i, j;
            ushort crc, c;

            crc_tabdnp = new ushort[256];
            for (i = 0; i < 256; i++)
            {
                crc = 0;
                c = (ushort) i;

                for (j = 0; j < 8; j++)
                {
                    if (((crc ^ c) & 0x0001) != 0)
                    {
                        crc = (ushort) ((crc >> 1) ^ P_DNP);
                    }
                    else
                    {
                        crc = (ushort) (crc >> 1);
                    }

                    c = (ushort) (c >> 1);
                }

                crc_tabdnp[i] = crc;
            }
        }

        /// <summary>
        /// Starting crc at i and testing only its low bit gives the same entries as the separate
        /// crc/c form of the 16-bit builders, because there crc starts at 0 and both shift in step.
        /// </summary>
        private static void init_crc32_tab()
        {
            int i, j;
            uint crc;

            crc_tab32 = new uint[256];

            for (i = 0; i < 256; i++)
            {
                crc = (uint) i;
                for (j = 0; j < 8; j++)
                {
                    if ((crc & 0x00000001L) != 0)
                    {
                        crc = (crc >> 1) ^ P_32;
                    }
                    else
                    {
                        crc = crc >> 1;
                    }
                }

                crc_tab32[i] = crc;
            }
        }

        /// <summary>
        /// MSB-first counterpart: byte i sits in the high half of c, bit 15 of crc ^ c decides the
        /// XOR with P_CCITT while both shift left, and the casts drop bits shifted past bit 15.
        /// </summary>
        private static void init_crcccitt_tab()
        {
            int i, j;
            ushort crc, c;

            crc_tabccitt = new ushort[256];
            for (i = 0; i < 256; i++)
            {
                crc = 0;
                c = (ushort) ((ushort) i << 8);

                for (j = 0; j < 8; j++)
                {
                    if (((crc ^ c) & 0x8000) != 0)
                    {
                        crc = (ushort) ((crc << 1) ^ P_CCITT);
                    }
                    else
                    {
                        crc = (ushort) (crc << 1);
                    }

                    c = (ushort) (c << 1);
                }

                crc_tabccitt[i] = crc;
            }
        }
    }
}
