/*
 * Combines two lagged-XOR tables, cycling over 250 and 521 positions and both seeded from a shared
 * System.Random, into die candidates. Each call replaces one word in each table with the XOR of
 * itself and an earlier word. It then XORs the two new words, scales the result by a rotating
 * power-of-ten divisor and keeps three bits, giving 0 to 7. Exceptions during construction or
 * drawing go to MessagePortalX.ErrMsg, and a failed draw returns 0.
 */
namespace WPFApplicationX
{
    using System;
    using System.Collections.Generic;

    public sealed class R250_521
    {
        private static Random randomX;
        private int r250_index;
        private int r521_index;
        private int[] r250_buffer = new int[251];
        private int[] r521_buffer = new int[522];
        private Queue<int> DivisorQueue = new Queue<int>();

        public R250_521()
        {
            try
            {
                if (randomX == null)
                {
                    randomX = new Random();
                }

                this.DivisorQueue.Enqueue(1);
                this.DivisorQueue.Enqueue(10);
                this.DivisorQueue.Enqueue(100);
                this.DivisorQueue.Enqueue(1000);
                this.DivisorQueue.Enqueue(10000);

                // The countdown fills r521 alone down to 250, then both tables down to 31, then
                // the bottom entries of both through the j and k masks. Because i is shared across
                // the three loops, their order matters.
                int i = 521;
                int j = 1;
                int k = -1;
                while (i-- > 250)
                {
                    this.r521_buffer[i] = randomX.Next();
                }

                while (i-- > 31)
                {
                    this.r250_buffer[i] = randomX.Next();
                    this.r521_buffer[i] = randomX.Next();
                }

                while (i-- > 0)
                {
                    this.r250_buffer[i] = (randomX.Next() | j) & k;
                    this.r521_buffer[i] = (randomX.Next() | j) & k;
                    // Each step removes j's bit from k and moves j one place right.
                    k ^= j;
                    j >>= 1;
                }

                this.r250_buffer[0] = j;
                this.r521_buffer[0] = k;

                this.r250_index = 0;
                this.r521_index = 0;
            }
            catch (System.Exception ex)
            {
                MessagePortalX.ErrMsg.ErrMsgX(ex);
            }
        }

        public int RandomDie()
        {
            try
            {
                int i = this.r250_index;
                int j = this.r521_index;
                // Wraps the lag of 147 back into the 250-position cycle: i = 10 gives 10 - 147 <
                // 0, so tmp1 = 113.
                int tmp1 = i - 147;
                if (tmp1 < 0)
                {
                    tmp1 = i + 103;
                }

                // The same wrap for a lag of 353 over 521 positions: j = 10 gives tmp2 = 178.
                int tmp2 = j - 353;
                if (tmp2 < 0)
                {
                    tmp2 = j + 168;
                }

                // The XOR results are held in longs, so Math.Abs at the end works on a 64-bit
                // value.
                long k = this.r250_buffer[tmp1] ^ this.r250_buffer[i];
                this.r250_buffer[i] = (int)k;
                long l = this.r521_buffer[tmp2] ^ this.r521_buffer[j];
                this.r521_buffer[j] = (int)l;
                // The r250 index wraps after 249 while r521 wraps after 520, so the two streams
                // advance with different periods.
                i = (i != 249) ? (i + 1) : 0;
                this.r250_index = i;
                j = (j != 520) ? (j + 1) : 0;
                this.r521_index = j;

                int Divisor = this.DivisorQueue.Dequeue();
                this.DivisorQueue.Enqueue(Divisor);

                // Example: k ^ l = 45 with divisor 10 gives 4, and 4 & 7 is 4.
                return (int)((Math.Abs(k ^ l) / Divisor) & 7);
            }
            catch (System.Exception ex)
            {
                MessagePortalX.ErrMsg.ErrMsgX(ex);
                return 0;
            }
        }
    }
}
