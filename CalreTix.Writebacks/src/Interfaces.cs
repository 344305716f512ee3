namespace CalreTix.Writebacks
{
    /// <summary>
    /// A writeback table that MakeTableObject builds from the host's records.
    /// </summary>
    public interface ITable
    {
        void ValidateAll(Connection conn);
        void Save(Connection conn, bool useTransactions = true);
    }

    public interface IStoredProcCreator
    {
        string ProcedureDef { get; }
    }

    /// <summary>
    /// A group of entries that Grouping fills and numbers.
    /// </summary>
    public interface IGroup<TEntry>
    {
        TEntry[] Items { get; set; }
        int GroupNumber { get; set; }
    }

    public interface IEntry<TEntry>
    {
        int Sequence { get; set; }
    }
}
