/*
 * Hands out the items of a list in random order and reshuffles the whole list in place each time
 * every item has been handed out once. The list passed to Make is stored and reordered directly.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Eltanix.Utils
{
    public class ShuffleBag<T>
    {
        private List<T> m_items;
        private int m_currentIndex;

        private ShuffleBag(List<T> items)
        {
            m_items = items;
            // Starting at Count makes the first GetNext shuffle before it returns anything.
            m_currentIndex = m_items.Count;
        }

        public void Shuffle()
        {
            // This is a Fisher–Yates shuffle. The integer Random.Range excludes its upper bound,
            // so i + 1 lets j equal i.
            for(int i = m_items.Count - 1; i > 0; --i)
            {
                int j = Random.Range(0, i + 1);
                T tmp = m_items[i];
                m_items[i] = m_items[j];
                m_items[j] = tmp;
            }
        }

        public T GetNext()
        {
            if (m_currentIndex >= m_items.Count)
            {
                Shuffle();
                m_currentIndex = 0;
            }
            return m_items[m_currentIndex++];
        }

        public static ShuffleBag<T> Make(List<T> items)
        {
            // An empty list yields null rather than a bag, so callers must check the result.
            if(items.Count > 0)
            {
                return new ShuffleBag<T>(items);
            }
            return null;
        }
    }
}
