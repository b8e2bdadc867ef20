// Stand-in for the Unity engine: only the members that the plug-in calls.
namespace UnityEngine
{
    public struct Vector2
    {
    }

    public static class Random
    {
        // Gives min to max - 1, and min where max is not above min.
        public static int Range(int min, int max)
        {
            return max > min ? System.Random.Shared.Next(min, max) : min;
        }
    }
}
