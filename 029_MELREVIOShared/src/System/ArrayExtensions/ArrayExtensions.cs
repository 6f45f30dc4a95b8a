/*
 * Visits every index of an array of any rank and passes the array and the current index vector to
 * a callback. ArrayTraverse steps through the dimensions like an odometer, with dimension 0
 * changing fastest.
 */
namespace System.ArrayExtensions
{
    public static class ArrayExtensions
    {
        public static void ForEach(this Array array, Action<Array, int[]> action)
        {
            // Returning early here means the callback never runs with an index into a zero-length
            // dimension.
            if (array.LongLength == 0)
                return;
            ArrayTraverse walker = new ArrayTraverse(array);
            do action(array, walker.Position);
            while (walker.Step());
        }
    }

    internal class ArrayTraverse
    {
        public int[] Position;
        private int[] maxLengths;

        public ArrayTraverse(Array array)
        {
            maxLengths = new int[array.Rank];
            for (int i = 0; i < array.Rank; ++i)
                maxLengths[i] = array.GetLength(i) - 1;
            Position = new int[array.Rank];
        }

        /// <summary>
        /// For a 2x3 array the limits are {1,2}, and the steps run
        /// {0,0},{1,0},{0,1},{1,1},{0,2},{1,2} before returning false.
        /// </summary>
        public bool Step()
        {
            for (int i = 0; i < Position.Length; ++i)
                if (Position[i] < maxLengths[i])
                {
                    Position[i]++;
                    for (int j = 0; j < i; j++)
                        Position[j] = 0;
                    return true;
                }
            return false;
        }
    }
}
