namespace CalreTix.Writebacks.Res
{
    /// <summary>
    /// Lookup default of the subsidy calculation method.
    /// </summary>
    public static class SubsidyCalculationType
    {
        public const int None = 0;
    }
}
