using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Galaga
{
    /// <summary>
    /// Draws values from 0 to maxValue - 1 so that a value just returned is held back for the next
    /// nonRepeatingFor draws.
    /// </summary>
    public class PseudoRandomizer
    {
        private int maxValue;
        private int nonRepeatingFor;

        /// <summary>
        /// Behaves like a deck of cards.
        /// </summary>
        private List<int> valuePool = new List<int>();
        
        private Queue<int> valuesPicked = new Queue<int>();

        /// <summary>
        /// Uses a virtual pool of values,
        /// and gives you randomize values.
        /// </summary>
        /// <param name="maxValue">Returned value will be from 0 - maxValue (exclusive !!!)</param>
        /// <param name="nonRepeatingFor">Number of times you want the value to not repeat</param>
        public PseudoRandomizer(int maxValue, int nonRepeatingFor)
        {
            this.maxValue = maxValue;
            this.nonRepeatingFor = nonRepeatingFor;

            CheckConstructorArguments();
            CreateValuesInPool();
        }

        private void CheckConstructorArguments()
        {
            // Keeping nonRepeatingFor below maxValue leaves at least one value in the pool on
            // every draw.
            if(nonRepeatingFor >= maxValue)
                throw new ArgumentException("Argument 'nonRepeatingFor' cannot be equal or greater than the number of elements the randomizer can pick from");
            if(maxValue > 1000)
                Debug.LogWarning("PesudoRandomizer is not optimized for using big range of values");
        }

        private void CreateValuesInPool()
        {
            for (int i = 0; i < maxValue; i++)
                valuePool.Add(i);
        }

        public int GetRandomValue()
        {
            CheckAndReturnValueToPool();
            return GetValueFromPool();
        }

        private void CheckAndReturnValueToPool()
        {
            // The oldest pick goes back only once more than nonRepeatingFor are held. Example:
            // with maxValue 3 and nonRepeatingFor 2, the first value can come back on the fourth
            // call.
            if(valuesPicked.Count > nonRepeatingFor)
            {
                int value = valuesPicked.Dequeue();
                valuePool.Add(value);
            }
        }

        private int GetValueFromPool()
        {
            // The integer overload excludes the upper bound, so the index is always valid.
            int valueIndex = UnityEngine.Random.Range(0, valuePool.Count);
            int value = valuePool[valueIndex];
            // Pool values are unique, so removing by value drops exactly the picked entry.
            valuePool.Remove(value);
            valuesPicked.Enqueue(value);

            return value;
        }
    }
}
