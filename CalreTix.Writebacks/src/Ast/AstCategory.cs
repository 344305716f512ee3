namespace CalreTix.Writebacks.Ast
{
    /// <summary>
    /// Asset categories, checked by their code.
    /// </summary>
    public static class AstCategory
    {
        public static DataChecker FK { get { return new DataChecker("AstCategory", "Code", "Unknown Asset Category '<value>'"); } }
    }
}
