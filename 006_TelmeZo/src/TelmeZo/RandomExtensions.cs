using System;

namespace TelmeZo
{
    /// <summary>
    /// Welvalin draws a random number: any non-negative int, or one from minValue up to but not
    /// including maxValue.
    /// </summary>
    public static class RandomExtensions
    {
        public static int Welvalin(this Random random)
        {
            return random.Next();
        }

        public static int Welvalin(this Random random, int minValue, int maxValue)
        {
            return random.Next(minValue, maxValue);
        }
    }
}
