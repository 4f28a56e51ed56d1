/*
 * Draws a die face from one System.Random shared by every instance. Any exception is reported
 * through MessagePortalX.ErrMsg and the method returns 0 instead.
 */
namespace WPFApplicationX
{
    using System;

    public class MSNetRandom
    {
        public int SeedX = 1275;
        private static Random randomX = new Random();

        public MSNetRandom()
        {
        }

        public int RandomDie()
        {
            int Result;

            try
            {
                // Next(1, 7) excludes its upper bound, so the value lies in 1 to 6.
                Result = randomX.Next(1, 7);
                if (Result < 1 || Result > 6)
                {
                    throw new Exception("Random value out of bounds : " + Result.ToString());
                }

                return Result;
            }
            catch (System.Exception ex)
            {
                MessagePortalX.ErrMsg.ErrMsgX(ex);
                return 0;
            }
        }
    }
}
