namespace CalreTix.Writebacks.Leg
{
    /// <summary>
    /// Lookup defaults of the tax and account dimension fields.
    /// </summary>
    public enum TaxcareFlag { None = 0 }

    public enum TaxcarePeriodFlagRndCrd { None = 0 }

    public enum TaxcarePeriodFlagRndW { None = 0 }

    public enum TaxcareEnumFT4 { None = 0 }

    public static class StandardValue
    {
        public const int No = 0;
    }
}
