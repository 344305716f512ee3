namespace CalreTix.Common
{
    public static class Is
    {
        /// <summary>
        /// The lookup default of a field that has none.
        /// </summary>
        public const int None = 0;

        public static IsItem<T> Item<T>(T value) where T : System.IComparable<T>
        {
            return new IsItem<T>(value);
        }
    }

    public class IsItem<T> where T : System.IComparable<T>
    {
        readonly T m_value;

        public IsItem(T value)
        {
            m_value = value;
        }

        /// <summary>
        /// True when the value is one of the given values.
        /// </summary>
        public bool In(params T[] values)
        {
            return System.Array.IndexOf(values, m_value) >= 0;
        }

        /// <summary>
        /// True when the value lies from low to high, both included.
        /// </summary>
        public bool Between(T low, T high)
        {
            return m_value.CompareTo(low) >= 0 && m_value.CompareTo(high) <= 0;
        }
    }
}
