/*
 * Hands out die faces from 1 to 6 using three generators: System.Random, the R250/521 pair and the
 * MersenneTwister class. When the caller passes None, a queue rotates among them, so successive
 * calls cycle through MSNetFramework, R250_521 and Mersenne_Twister. Each generator is built the
 * first time it is chosen and then kept, so its internal state carries over between calls.
 */
namespace WPFApplicationX
{
    using System.Collections.Generic;

    public class RandomDieGenerator
    {
        /// <summary>
        /// The order of this queue sets the rotation, and its head is the generator used for the
        /// next None request.
        /// </summary>
        private Queue<RandomType> RandomQueue = new Queue<RandomType>();
        private R250_521 R250_521Generator;
        private MSNetRandom MSNetRandomGenerator;
        private MersenneTwister MersenneTwisterGenerator;

        public RandomDieGenerator()
        {
            this.RandomQueue.Enqueue(RandomType.MSNetFramework);
            this.RandomQueue.Enqueue(RandomType.R250_521);
            this.RandomQueue.Enqueue(RandomType.Mersenne_Twister);
        }

        /// <summary>
        /// Passing None takes the next generator from the rotation and appends it to the queue
        /// afterwards; any other value is used directly and leaves the rotation as it was.
        /// </summary>
        public int GenerateRandomDie(RandomType randomtypeX)
        {
            // Starts at 0 so the loop below runs at least once.
            int randomvalue = 0;
            bool FromQueue = randomtypeX == RandomType.None;

            try
            {
                if (randomtypeX == RandomType.None)
                {
                    randomtypeX = this.RandomQueue.Dequeue();
                }

                // The generators can return 0 or 7, and some return 0 on error. The draw is
                // therefore repeated with the same generator until it lands in 1 to 6.
                while (randomvalue < 1 || randomvalue > 6)
                {
                    switch (randomtypeX)
                    {
                        case RandomType.MSNetFramework:
                            if (this.MSNetRandomGenerator == null)
                            {
                                this.MSNetRandomGenerator = new MSNetRandom();
                            }

                            randomvalue = this.MSNetRandomGenerator.RandomDie();
                            break;
                        case RandomType.R250_521:
                            if (this.R250_521Generator == null)
                            {
                                this.R250_521Generator = new R250_521();
                            }

                            randomvalue = this.R250_521Generator.RandomDie();
                            break;
                        case RandomType.Mersenne_Twister:
                            if (this.MersenneTwisterGenerator == null)
                            {
                                this.MersenneTwisterGenerator = new MersenneTwister();
                            }

                            randomvalue = this.MersenneTwisterGenerator.RandomDie();
                            break;
                        default:
                            break;
                    }
                }

                // Re-enqueued only after a value in range has been drawn, which moves the
                // generator just used to the back of the rotation.
                if (FromQueue)
                {
                    this.RandomQueue.Enqueue(randomtypeX);
                }

                return randomvalue;
            }
            catch (System.Exception ex)
            {
                // On an exception the error is reported and 0 is returned.
                MessagePortalX.ErrMsg.ErrMsgX(ex);
                return 0;
            }
        }
    }
}
