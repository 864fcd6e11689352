using System.Collections.Generic;

namespace GCGame
{
    // flags kept as bits of 32-bit words
    public class BitOperator
    {
        public static bool GetBitFlag(List<int> flags, int bit)
        {
            int word = bit / 32;
            return bit >= 0 && word < flags.Count && (flags[word] & (1 << (bit % 32))) != 0;
        }
    }
}
