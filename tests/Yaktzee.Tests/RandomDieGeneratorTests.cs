/*
 * Xunit tests draw many dice from RandomDieGenerator and check that each result lies between 1 and
 * 6. With RandomType.None they also check that every face turns up at least once in 3000 draws.
 */
using WPFApplicationX;
using Xunit;

namespace Yaktzee.Tests
{
    public class RandomDieGeneratorTests
    {
        [Fact]
        public void RotationGivesEveryFaceAndNothingElse()
        {
            RandomDieGenerator generator = new RandomDieGenerator();
            // Seven slots let a face index its own count directly, so slot 0 stays unused.
            int[] counts = new int[7];
            for (int i = 0; i < 3000; i++)
            {
                int face = generator.GenerateRandomDie(RandomType.None);
                Assert.InRange(face, 1, 6);
                counts[face]++;
            }
            for (int face = 1; face <= 6; face++)
            {
                Assert.True(counts[face] > 0, "Face " + face + " never came up.");
            }
        }

        [Fact]
        public void EachGeneratorGivesOnlyFaces()
        {
            // Only these three types are range-checked, each with a new generator and 1000 draws.
            foreach (RandomType randomType in new[] { RandomType.MSNetFramework, RandomType.R250_521, RandomType.Mersenne_Twister })
            {
                RandomDieGenerator generator = new RandomDieGenerator();
                for (int i = 0; i < 1000; i++)
                {
                    Assert.InRange(generator.GenerateRandomDie(randomType), 1, 6);
                }
            }
        }
    }
}
