/*
 * Checks the random helpers in ArrayExt and EnumerableExt: in-place shuffling, single random picks
 * from lists and lazy sequences, picking several distinct elements, and how null and empty inputs
 * fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Obravel.Extentions.Tests
{
    /// <summary>
    /// Тесты <see cref="ArrayExt" /> и <see cref="EnumerableExt" />
    /// </summary>
    public class RandomTests
    {
        [Fact]
        public void ShuffleReordersInPlaceKeepingItems()
        {
            int[] original = Enumerable.Range(0, 100).ToArray();
            // A copy is shuffled so the untouched original stays available for comparison.
            int[] array = (int[])original.Clone();

            array.Shuffle();

            // With 100 items, the chance that the order is unchanged is 1 in 100 factorial, so
            // this check does not fail in practice.
            Assert.NotEqual(original, array);
            Assert.Equal(original, array.OrderBy(i => i));
        }

        [Fact]
        public void RandomElementReachesEveryElementOfListAndSequence()
        {
            var list = new List<int> { 1, 2, 3, 4 };
            var fromList = new HashSet<int>();
            var fromSequence = new HashSet<int>();
            // There are 400 draws over 4 items; the chance of never drawing some item is about 4
            // times (3/4)^400.
            for (int i = 0; i < 400; i++)
            {
                fromList.Add(list.RandomElement());
                // Where hides the list type, so this goes through the sequence overload instead of
                // the list one.
                fromSequence.Add(list.Where(x => true).RandomElement());
            }

            Assert.Equal(list, fromList.OrderBy(x => x));
            Assert.Equal(list, fromSequence.OrderBy(x => x));
        }

        [Fact]
        public void RandomElementRefusesEmptyAndNull()
        {
            Assert.Throws<Exception>(() => new List<int>().RandomElement());
            Assert.Throws<ArgumentNullException>(() => ((IList<int>)null).RandomElement());
            Assert.Throws<ArgumentNullException>(() => ((IEnumerable<int>)null).RandomElement());
        }

        [Fact]
        public void RandomElementsAreDistinctMembers()
        {
            var list = Enumerable.Range(0, 10).ToList();

            List<int> picked = list.RandomElement(3).ToList();

            Assert.Equal(3, picked.Distinct().Count());
            Assert.All(picked, x => Assert.Contains(x, list));
            Assert.Single(list.RandomElement(1));
            Assert.Empty(list.RandomElement(0));
        }

        [Fact]
        public void RandomElementsCoveringListGiveWholeListInOrder()
        {
            var list = new List<string> { "a", "b", "c" };

            // When the count reaches or exceeds the size, even 5 for 3 items, the whole input
            // comes back in its original order.
            Assert.Equal(list, list.RandomElement(3));
            Assert.Equal(list, list.Select(s => s).RandomElement(5));
        }

        [Fact]
        public void RandomElementsCheckNullAtCallAndEmptyOnEnumeration()
        {
            Assert.Throws<ArgumentNullException>(() => ((IEnumerable<int>)null).RandomElement(2));

            // Null is rejected at the call, but emptiness only surfaces once the result is
            // enumerated.
            IEnumerable<int> fromEmpty = new List<int>().RandomElement(2);

            Assert.Throws<Exception>(() => fromEmpty.ToList());
        }
    }
}
