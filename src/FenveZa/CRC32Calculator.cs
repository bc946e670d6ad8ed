/*
 * Folds bytes into a running CRC-32, one table lookup per byte, and returns the updated value; no
 * initial or final XOR is applied, so the caller supplies the starting value and can chain calls
 * across buffers.
 */
using System;

namespace CRC
{ 
    public class CRC32Calculator
    {
        public static UInt32 CalculateCRC32(byte[] Crc_Data_pu8, UInt32 Crc_Size_u32, uint Crc_Last_Crc32_u32)
            {
                UInt32 i = 0;

                // A size of zero returns the passed-in CRC unchanged and never touches the array.
                if (Crc_Size_u32 > 0)
                {
                    do
                    {
                        // Reflected table form: the low byte of (data byte XOR current CRC) picks
                        // a table entry, which is XORed with the CRC shifted right by 8.
                        Crc_Last_Crc32_u32 = (CRCUtil.CRC32_Lookup_Table_au32[(Crc_Data_pu8[i] ^ Crc_Last_Crc32_u32) & 0xff]) ^ (Crc_Last_Crc32_u32 >> 8);
                        i++;
                        Crc_Size_u32--;
                    } while (Crc_Size_u32 > 0);
                }

                return Crc_Last_Crc32_u32;
            }
    }
}
