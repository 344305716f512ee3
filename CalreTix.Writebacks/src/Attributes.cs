/*
 * Declares the attributes that row classes put on their properties. From gives the column number,
 * FK and Uniq mark foreign-key and key properties, Inner marks nested rows that BasicBase.Validate
 * recurses into, and DbEnum carries default values and flags. The attributes only hold settings;
 * reflection code in BasicBase and Extensions reads them.
 */
using System;
using System.Linq;

namespace CalreTix.Writebacks
{
    public class InnerAttribute : Attribute
    {
    }

    public class DbEnumAttribute : Attribute
    {
        public DbEnumAttribute()  { }
        public DbEnumAttribute(bool isChar) { IsChar = isChar; }
        /// <summary>
        /// An int default leaves both IsChar and IsStr false.
        /// </summary>
        public DbEnumAttribute(int defaultValue) { DefaultValue = defaultValue; IsChar = false; IsStr = false; }
        /// <summary>
        /// A char default sets IsChar to true unless told otherwise; this is the only constructor
        /// that can set Required.
        /// </summary>
        public DbEnumAttribute( char defaultValue, bool isChar = true, bool required = false) { DefaultCharValue = defaultValue; IsChar = isChar; IsStr = false; Required = required; }
        /// <summary>
        /// A string default sets IsStr only when asked, and always clears IsChar.
        /// </summary>
        public DbEnumAttribute( string defaultValue, bool isStr = false) { DefaultStrValue = defaultValue; IsStr = isStr; IsChar = false; }
        public DbEnumAttribute(DbEnumCheckType checkType) { CheckType = checkType; }

        public string DefaultStrValue { get; private set; }
        public char? DefaultCharValue { get; private set; }
        public int? DefaultValue { get; private set; }
        public bool IsChar { get; private set; }
        public bool IsStr { get; private set; }
        public bool Required { get; private set; }
        public DbEnumCheckType CheckType { get; private set; }
    }

    public enum DbEnumCheckType
    {
        Default,
        /// <summary>
        /// The value is stored as given, without looking it up.
        /// </summary>
        NotInDb
    }

    public class UniqAttribute : Attribute
    { 
        /// <summary>
        /// Returns the first public property marked Uniq, or null when there is none.
        /// </summary>
        public static System.Reflection.PropertyInfo GetUniqProp(Type type)
        {
            return type.GetProperties().FirstOrDefault(x => x.HasAttribute<UniqAttribute>());
        }
    }

    public class FKAttribute : Attribute
    {
        /// <summary>
        /// Leaves Type and Reference null, which makes Validate skip the property.
        /// </summary>
        public FKAttribute() { }
        /// <summary>
        /// AllowNulls is true only when nulls, allowNull and isNullable are all true and required
        /// is false; for example, FK(typeof(LegAccount), required: true) gives false.
        /// </summary>
        public FKAttribute(Type type, bool nulls = true, bool required = false, bool allowNull = true, bool isNullable = true) { Type = type; AllowNulls = nulls && allowNull && isNullable && !required; }
        public FKAttribute(string reference, bool nulls = true, bool required = false, bool allowNull = true, bool isNullable = true) { Reference = reference; AllowNulls = nulls && allowNull && isNullable && !required; }

        public string Reference { get; private set; }
        public Type Type { get; private set; }
        public bool AllowNulls { get; private set; }
        public bool IsDynamicFK { get; set; }
    }

    public class FromAttribute : Attribute
    {
        /// <summary>
        /// ColNo is the value BasicBase.GetIndex returns for the property.
        /// </summary>
        public FromAttribute(int colNo) { ColNo = colNo; }

        public int ColNo { get; private set; }
    }

    public class ParamAttribute : Attribute
    {
        public ParamAttribute(int order) { Order = order; }

        public int Order { get; private set; }
    }

    public class IsKeyAttribute : Attribute
    { 
    }
}
