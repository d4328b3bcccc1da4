using System;
using SLua;

namespace MersenneTwister
{
    [CustomLuaClass]
    public class MT19937
    {
        const int N = 312;
        const int M = 156;
        static readonly UInt64 MATRIX_A = 0xB5026F5AA96619E9UL;
        static readonly UInt64 UPPER_MASK = 0xFFFFFFFF80000000UL;
        static readonly UInt64 LOWER_MASK = 0x000000007FFFFFFFUL;
        static readonly UInt64[] mag01 = { 0UL, MATRIX_A };

        UInt64[] mt = new UInt64[N];

        /// <summary>
        /// N + 1 means never seeded, so the first UInt64() call seeds with 5489. Any value of N or
        /// more forces a full regeneration before the next output.
        /// </summary>
        uint mti = (uint)N + 1;

        static readonly UInt64 TEMPERING_MASK_B = 0x9D2C5680UL;
        static readonly UInt64 TEMPERING_MASK_C = 0xEFC60000UL;
        static UInt64 TEMPERING_SHIFT_U(UInt64 y) { return y >> 29; }
        static UInt64 TEMPERING_SHIFT_S(UInt64 y) { return y << 17; }
        static UInt64 TEMPERING_SHIFT_T(UInt64 y) { return y << 37; }
        static UInt64 TEMPERING_SHIFT_L(UInt64 y) { return y >> 43; }

        public MT19937()
        {
        }

        /* initializes mt[N] with a seed */
        public void Seed(UInt64 seed)
        {
            mt[0] = seed;
            // Leaves mti at N, so the next UInt64() regenerates the whole block from this seed.
            for (mti = 1; mti < N; mti++)
                mt[mti] = (6364136223846793005UL * (mt[mti - 1] ^ (mt[mti - 1] >> 62)) + mti);
        }

        /* initialize by an array with array-length */
        /* init_key is the array for initializing keys */
        /* key_length is its length */
        public void Seed(UInt64[] init_key)
        {
            UInt64 i, j, k;
            UInt64 key_length = (UInt64)init_key.Length;
            Seed(19650218UL);
            i = 1;
            j = 0;
            // Runs max(N, key length) steps so every state word and every key word is mixed at
            // least once. An empty key throws at init_key[0].
            k = (N > key_length ? (UInt64)N : key_length);
            for (; k > 0; k--)
            {
                mt[i] = (mt[i] ^ ((mt[i - 1] ^ (mt[i - 1] >> 62)) * 3935559000370003845UL))
                  + init_key[j] + j; /* non linear */
                i++; j++;
                // Index 0 is skipped on wrap because each step reads mt[i - 1]. The last word is
                // copied there to act as that predecessor.
                if (i >= N) { mt[0] = mt[N - 1]; i = 1; }
                if (j >= key_length) j = 0;
            }
            for (k = N - 1; k > 0; k--)
            {
                mt[i] = (mt[i] ^ ((mt[i - 1] ^ (mt[i - 1] >> 62)) * 2862933555777941757UL))
                  - i; /* non linear */
                i++;
                if (i >= N) { mt[0] = mt[N - 1]; i = 1; }
            }
            mt[0] = 1UL << 63; /* MSB is 1; assuring non-zero initial array */
        }

        /* generates a random number on [0, 2^64-1]-interval */
        public UInt64 UInt64()
        {
            int i;
            UInt64 x;

            if (mti >= N)
            {
                /* generate NN words at one time */

                /* if no seed has been set, */
                /* a default initial seed is used     */
                if (mti == N + 1)
                    Seed(5489UL);

                for (i = 0; i < N - M; i++)
                {
                    x = ((mt[i] & UPPER_MASK) | (mt[i + 1] & LOWER_MASK));
                    // mag01 selects MATRIX_A when the low bit of x is set, without a branch.
                    mt[i] = mt[i + M] ^ (x >> 1) ^ mag01[(int)(x & 1UL)];
                }

                for (; i < N - 1; i++)
                {
                    x = ((mt[i] & UPPER_MASK) | (mt[i + 1] & LOWER_MASK));
                    // M - N is negative, so this reads words 0..154, which the first loop has
                    // already regenerated.
                    mt[i] = mt[i + (M - N)] ^ (x >> 1) ^ mag01[(int)(x & 1UL)];
                }

                // The last word pairs with mt[0], which is already new, so it must be done after
                // both loops.
                x = ((mt[N - 1] & UPPER_MASK) | (mt[0] & LOWER_MASK));
                mt[N - 1] = mt[M - 1] ^ (x >> 1) ^ mag01[(int)(x & 1UL)];

                mti = 0;
            }

            x = mt[mti++];
            x ^= TEMPERING_SHIFT_U(x) & 0x5555555555555555UL;
            x ^= TEMPERING_SHIFT_S(x) & 0x71D67FFFEDA60000UL;
            x ^= TEMPERING_SHIFT_T(x) & 0xFFF7EEE000000000UL;
            x ^= TEMPERING_SHIFT_L(x);

            return x;
        }

        /* generates a random number on [0, 2^63-1]-interval */
        public Int64 Int63()
        {
            return (Int64)(UInt64() >> 1);
        }

        /* generates a random number on [0,1]-real-interval */
        public double Real1()
        {
            // The top 53 bits are divided by 2^53 - 1, so the largest output maps to exactly 1.0.
            // Real2 divides by 2^53 and stays below 1.
            return (UInt64() >> 11) * (1.0/9007199254740991.0);
        }

        /* generates a random number on [0,1)-real-interval */
        public double Real2()
        {
            return (UInt64() >> 11) * (1.0 / 9007199254740992.0);
        }

        /* generates a random number on (0,1)-real-interval */
        public double Real3()
        {
            // The top 52 bits plus 0.5 are divided by 2^52. The smallest result is 0.5 / 2^52 and
            // the largest is (2^52 - 0.5) / 2^52, so it never returns 0 or 1.
            return ((UInt64() >> 12) + 0.5) * (1.0 / 4503599627370496.0);
        }
   }
}
