using System.Collections.Generic;

/// <summary>
/// Shuffling and picking for lists and arrays, with the engine's random numbers.
/// </summary>
public static class ListExtensions
{
    /// <summary>
    /// Fisher-Yates shuffle in place.
    /// </summary>
    public static void Shuffle<T>(this IList<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            list.Swap(i, UnityEngine.Random.Range(0, i + 1));
        }
    }

    public static void Swap<T>(this IList<T> list, int i, int j)
    {
        T item = list[i];
        list[i] = list[j];
        list[j] = item;
    }

    public static T Random<T>(this IList<T> list)
    {
        return list[UnityEngine.Random.Range(0, list.Count)];
    }
}
