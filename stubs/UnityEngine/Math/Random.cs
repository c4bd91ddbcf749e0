// Stand-in for Unity's UnityEngine.Random (plain pseudo-random numbers, Unity's range rules). Not the game.
namespace UnityEngine
{
    public static class Random
    {
        /// <summary>
        /// Unseeded and separate from Unity's own generator, so the sequences differ from Unity's
        /// and no seed makes them repeat.
        /// </summary>
        static System.Random rng = new System.Random();

        // [0, 1] inclusive, as in Unity.
        public static float value => (float)(rng.Next(0, 16777217) / 16777216.0);

        // Inclusive of both ends.
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

        // Max exclusive; when min > max the result lies in (max, min].
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive < maxExclusive) return minInclusive + rng.Next(maxExclusive - minInclusive);
            if (minInclusive > maxExclusive) return minInclusive - rng.Next(minInclusive - maxExclusive);
            return minInclusive;
        }
    }
}
