/*
 * Picks one element of a list with a chance proportional to its weight; an element of weight 0 is
 * never picked. Returns the default value when no element has weight.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public static class RandomByWeight
{
    public static T Get<T>(IList<T> list, Func<T, int> weight)
    {
        int roll = UnityEngine.Random.Range(0, list.Sum(weight));
        foreach (T element in list)
        {
            roll -= weight(element);
            if (roll < 0)
            {
                return element;
            }
        }
        return default(T);
    }
}
