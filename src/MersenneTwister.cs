/*
 * Produces die candidates from a 624-word table that is seeded with System.Random values and
 * regenerated in place once every word has been used. Each call reads the next word and divides
 * its magnitude by a divisor that cycles through powers of ten. It keeps the low three bits, so
 * results range from 0 to 7 and callers must reject 0 and 7.
 */
namespace WPFApplicationX
{
    using System;
    using System.Collections.Generic;

    public sealed class MersenneTwister
    {
        /// <summary>
        /// Shared across instances: the first constructor creates it and later ones reuse it.
        /// </summary>
        private static Random randomX;
        private int mt_index;
        private int[] mt_buffer = new int[624];
        private Queue<int> DivisorQueue = new Queue<int>();

        public MersenneTwister()
        {
            if (randomX == null)
            {
                randomX = new Random();
            }

            // The rotation is 1, 10, 100, 1000, 10000. Each call takes the head and puts it back
            // at the tail, so five consecutive calls scale their words differently.
            this.DivisorQueue.Enqueue(1);
            this.DivisorQueue.Enqueue(10);
            this.DivisorQueue.Enqueue(100);
            this.DivisorQueue.Enqueue(1000);
            this.DivisorQueue.Enqueue(10000);

            for (int i = 0; i < 624; i++)
            {
                this.mt_buffer[i] = randomX.Next();
            }

            this.mt_index = 0;
        }

        public int RandomDie()
        {
            int y;
            int i;

            // The table is rebuilt only when the index reaches 624, so the first 624 calls read
            // the seeded values directly.
            if (this.mt_index == 624)
            {
                this.mt_index = 0;
                // Each word is replaced by combining its own top bit and its successor's low bits,
                // then mixing in the word 397 ahead. The second loop wraps that offset for the
                // tail, and the last word pairs with word 0.
                for (i = 0; i < 624 - 397; i++)
                {
                    y = (this.mt_buffer[i] & int.MinValue) | (this.mt_buffer[i + 1] & int.MaxValue);
                    this.mt_buffer[i] = this.mt_buffer[i + 397] ^ (int)((uint)y >> 1) ^ ((y & 1) * -1727483681);
                }

                for (; i < 624 - 1; i++)
                {
                    y = (this.mt_buffer[i] & int.MinValue) | (this.mt_buffer[i + 1] & int.MaxValue);
                    this.mt_buffer[i] = this.mt_buffer[i - (624 - 397)] ^ (int)((uint)y >> 1) ^ ((y & 1) * -1727483681);
                }

                y = (this.mt_buffer[623] & int.MinValue) | (this.mt_buffer[0] & int.MaxValue);
                this.mt_buffer[623] = this.mt_buffer[396] ^ (int)((uint)y >> 1) ^ ((y & 1) * -1727483681);
            }

            int Divisor = this.DivisorQueue.Dequeue();
            this.DivisorQueue.Enqueue(Divisor);
            // Example: word 123456 with divisor 100 gives 1234, and 1234 & 7 is 2.
            return (Math.Abs(this.mt_buffer[this.mt_index++]) /  Divisor) & 7;
        }
    }
}
