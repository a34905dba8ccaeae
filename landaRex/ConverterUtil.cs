using System;

namespace landaRex
{
    public static partial class ConverterUtil
    {
        /// <summary>The 32 bits of value, bit 0 being the least significant.</summary>
        public static System.Collections.BitArray IntToBits(int value)
        {
            return new System.Collections.BitArray(new[] { value });
        }

        /// <summary>The first 32 bits as a number, bit 0 being the least significant.</summary>
        public static uint BitArrayToUInt(System.Collections.BitArray bits)
        {
            uint value = 0;
            for (int i = 0; i < bits.Length && i < 32; i++)
            {
                if (bits[i])
                    value |= 1u << i;
            }
            return value;
        }
    }
}
