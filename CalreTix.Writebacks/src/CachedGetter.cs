using System;
using System.Collections.Generic;

namespace CalreTix.Common
{
    /// <summary>
    /// Gets a value by key once and keeps it, a missing (null) value included; a null key is not kept.
    /// </summary>
    public class CachedGetter<TValue, TKey>
    {
        readonly Dictionary<TKey, TValue> m_values = new Dictionary<TKey, TValue>();
        readonly Func<TKey, TValue> m_getter;

        public CachedGetter(Func<TKey, TValue> getter)
        {
            m_getter = getter;
        }

        public TValue Get(TKey key)
        {
            TValue value;
            if (key == null)
                return m_getter(key);
            if (!m_values.TryGetValue(key, out value))
                m_values.Add(key, value = m_getter(key));
            return value;
        }
    }
}
