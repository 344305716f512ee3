/*
 * Provides the base class for row objects that are checked before they are written back, plus a
 * helper that maps display text onto typed values. BasicBase.Validate walks a row's properties by
 * reflection: FK-marked strings go through cached DataChecker instances, then the OnValidate hook
 * runs, then each Inner property is validated the same way with the same cache. Problems are
 * recorded on the Connection through AddError against a property expression, rather than thrown.
 * Friendly names come from the Setup Writebacks schema, looked up by the property's column index.
 * The other helpers check or reformat dates, suburb and post code pairs, BSBs and gender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Data;
using md.Query.Command.Objects;
using md.Types.Writeback;

namespace CalreTix.Writebacks
{
    /// <summary>
    /// Holds pairs of display text and value for one property. On Convert it sets the first match
    /// through Setter, or records an error that lists the reported options. Build it with the
    /// chained Add, Null and AddNoReport calls before calling Convert.
    /// </summary>
    public class DisplayValueConverter<T>
    {
        public DisplayValueConverter(Connection conn, Expression<Func<T>> property, Action<T> setter, string propName)
        {
            Setter = setter;
            Property = property;
            PropName = propName;
            Conn = conn;
        }

        List<Item> m_items = new List<Item>();

        /// <summary>
        /// Every given text maps to the same value and is listed in error messages; when texts
        /// collide, the item added first wins.
        /// </summary>
        public DisplayValueConverter<T> Add(T value, params string[] display)
        {
            m_items.AddRange( display.Select(x => new Item() { Display = x, Value = value, Report = true }));
            return this;
        }

        /// <summary>
        /// Makes empty and null input map to the given value without listing them as options,
        /// because Convert's display lookup then matches them.
        /// </summary>
        public DisplayValueConverter<T> Null(T value)
        {
            return AddNoReport(value, new string[] { string.Empty, null });
        }

        public DisplayValueConverter<T> AddNoReport(T value, params string[] display)
        { 
            m_items.AddRange(display.Select(x => new Item() { Display = x, Value = value, Report = false }));
            return this;
        }

        /// <summary>
        /// ignoreCase is caseInsensitive by its other name. With addNulls or emptyIsDefault, blank input
        /// that matches nothing leaves the default; with tryDirectString, a value's own text matches it;
        /// with allowUnconvertableValues, input that matches nothing is left without an error.
        /// </summary>
        public void Convert(BasicBase instance, string value, bool caseInsensitive = true, bool trim = true, bool ignoreCase = true,
            bool addNulls = false, bool emptyIsDefault = false, bool tryDirectString = false, bool allowUnconvertableValues = false)
        {
            // Matching is case-insensitive only when both flags are true; passing either as false
            // makes it an exact ordinal match.
            caseInsensitive = caseInsensitive && ignoreCase;
            if (trim && value != null)
                value = value.Trim();
            // First looks for a matching display text, in the order items were added. Only when
            // none matches and tryDirectString is set is each value's Convert.ToString text
            // compared; for example, a value 1 then matches the input "1".
            var item = m_items.FirstOrDefault(x => x.Display.EqualTo(value, caseInsensitive))
                ?? (tryDirectString ? m_items.FirstOrDefault(x => System.Convert.ToString(x.Value).EqualTo(value, caseInsensitive)) : null);
            if(item != null)
                Setter(item.Value);
            else if (!allowUnconvertableValues && !((addNulls || emptyIsDefault) && string.IsNullOrEmpty(value)))
                Conn.AddError(instance, Property, GetError());
        }

        private string GetError()
        {
            // Only items added with Add are listed. With Yes, No and Maybe, the message holds the
            // first two combined by Aggregate(", "), followed by " or Maybe".
            string error = PropName + " can only be one of these options: ";
            var options = m_items.Where(x => x.Report).Select(x => x.Display).ToArray();
            return error + options.Take(options.Length - 1).Aggregate(", ") + " or " + options.Last();
        }

        public string PropName { get; private set; }
        public Expression<Func<T>> Property { get; private set; }
        public Connection Conn { get; private set; }

        /// <summary>
        /// Called with the matched value; when none is given, CreateConversion supplies a setter
        /// that works by reflection.
        /// </summary>
        public Action<T> Setter { get; private set; }

        private class Item
        {
            public string Display { get; set; }
            public T Value { get; set; }
            public bool Report { get; set; }
        }
    }

    /// <summary>
    /// Base of every row type; its public properties are found by reflection, so their attributes
    /// decide what gets checked.
    /// </summary>
    public abstract class BasicBase
    {
        public virtual int RecordIndex
        {
            get;
            set;
        }

        /// <summary>
        /// The cache is keyed by the FK or ForeignKeys property, so each checker is fetched once
        /// and shared by every row, and every nested Inner row, that receives the same dictionary.
        /// </summary>
        public void Validate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            //Check FKs
            foreach (var prop in GetType().GetProperties())
            {
                var attr = prop.GetAttribute<FKAttribute>();
                if (attr == null || (attr.Type == null && attr.Reference == null))
                    continue;

                // A Type reference needs a public static FK property on that type; a string
                // reference names a static property of ForeignKeys.
                PropertyInfo fkProp = attr.Type != null ? attr.Type.GetProperty("FK") : typeof(ForeignKeys).GetProperty(attr.Reference);
                DataChecker checker;

                if (dataCheckerCache.ContainsKey(fkProp))
                    checker = dataCheckerCache[fkProp];
                else
                {
                    // The property is static, so no instance is passed.
                    checker = (DataChecker)fkProp.GetValue(null, null);
                    dataCheckerCache.Add(fkProp, checker);
                }

                // The property value is cast to string, so FK-marked properties must be strings;
                // the attribute's AllowNulls is passed on to the checker.
                checker.Check(conn, this, (string)prop.GetValue(this, null), prop.Name, attr.AllowNulls);
            }

            // Runs after every FK check of this row and before any Inner row is checked.
            OnValidate( conn, dataCheckerCache);

            //Check Inners
            var innerProperties = from x in GetType().GetProperties()
                            where x.HasAttribute<InnerAttribute>()
                            select x;
            foreach (PropertyInfo prop in innerProperties)
            {
                // Each Inner property's value is cast to BasicBase and validated with the same
                // cache.
                BasicBase inner = (BasicBase)prop.GetValue(this, null);
                inner.Validate(conn, dataCheckerCache);
            }
        }

        protected virtual void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache) { }

        public string GetFriendlyName(Connection conn, string property)
        {
            return BasicBase.GetFriendlyName(conn, GetType(), property);
        }

        public string GetFriendlyName<T>(Connection conn, Expression<Func<T>> getter)
        {
            return BasicBase.GetFriendlyName(conn, GetType(), getter.GetName());
        }

        public static string GetFriendlyName<T>(Connection conn, Type type, Expression<Func<T>> getter)
        {
            return BasicBase.GetFriendlyName(conn, type, getter.GetName());
        }

        public static string GetFriendlyName(Connection conn, Type type, string property)
        {
            // Column index from From or from a static <Name>Index field; it picks the schema field
            // below by position.
            int index = GetIndex(type, property);

            md.Schema.Hierarchy.Node forms;
            conn.Context.productItem.table.hierarchy.FindDescription("Setup Writebacks", out forms);
            // Looks for a table named "care." plus the class name as it stands, so a _v2 class
            // looks for its suffixed name. If no table matches, the current query's main details
            // table is used instead.
            md.Schema.Table.Item table = forms.GetTables().Select(x => x.item).FirstOrDefault(x => x.sql.name == "care." + type.Name) ?? ((md.Query.Command.Objects.MainDetails)conn.Context.queryItem.details).table;

            // The index picks the field node by position: a From(17) property reads node 17.
            return table.field.hierarchy.nodes[index].field.item.description.xntext;
        }

        public int GetIndex<T>(Expression<Func<T>> property)
        {
            return this.GetIndex(property.GetName());
        }

        public int GetIndex(string propertyName)
        {
            return GetIndex(GetType(), propertyName);
        }

        public static int GetIndex<T>(Type type, Expression<Func<T>> property)
        {
            return GetIndex(type, property.GetName());
        }

        /// <summary>
        /// From takes precedence. Otherwise a public static field named after the property plus
        /// "Index" must exist, and its int value is used.
        /// </summary>
        public static int GetIndex(Type type, string propertyName)
        {
            FromAttribute from = type.GetProperty(propertyName).GetAttribute<FromAttribute>();
            if (from != null) return from.ColNo;

            var indexField = type.GetField(propertyName + "Index", BindingFlags.Static | BindingFlags.Public);
            return (int)indexField.GetValue(null);
        }

        public DisplayValueConverter<T> CreateConversion<T>(Connection conn, Expression<Func<T>> property, Action<T> setter = null)
        {
            // The friendly name becomes the converter's PropName and starts its error message.
            string propName = GetFriendlyName(conn, property.GetName());
            if (setter == null)
                setter = x => GetType().GetProperty(property.GetName()).SetValue(this, x, null);
            return new DisplayValueConverter<T>(conn, property, setter, propName);
        }

        /// <summary>
        /// Compiles and runs both getters. When exactly one of them gives null, the null one gets
        /// an error naming the other by its friendly name. When both are null or both are set,
        /// nothing is added.
        /// </summary>
        protected void ValidateAllOrNothing<T1, T2>(Connection conn, Expression<Func<T1>> one, Expression<Func<T2>> theOther)
        {
            var oneVal = one.Compile().Invoke();
            var theOtherVal = theOther.Compile().Invoke();
            if ((oneVal == null) && (theOtherVal != null))
                conn.AddError(this, one, string.Format("<pname> is required when {0} is entered.", GetFriendlyName(conn, theOther)));
            else if((oneVal != null) && (theOtherVal == null))
                conn.AddError(this, theOther, string.Format("<pname> is required when {0} is entered.", GetFriendlyName(conn, one)));
        }

        public virtual void PostConstructionProcess(Connection conn, DataRecordItem source) { }

        /// <summary>
        /// Blank input gives null without an error. Otherwise DateTime.TryParse with the current
        /// culture decides, and text it cannot parse adds an error and also gives null.
        /// </summary>
        static protected DateTime? ConvertDateTime(Connection conn, BasicBase instance, string value, Expression<Func<object>> func)
        {
            if (string.IsNullOrEmpty(value))
                return null;
            DateTime dt;
            if (DateTime.TryParse(value, out dt))
                return dt;
            conn.AddError(instance, func, string.Format("'{0}' could not be converted to a valid Date Time", value));
            return null;
        }

        protected void ValidateSuburb(Connection conn, string postCode, string suburbCode, Expression<Func<object>> postCodeGet, Expression<Func<object>> suburbCodeGet)
        {
            // Leaving both fields blank is allowed.
            if (string.IsNullOrEmpty(postCode) && string.IsNullOrEmpty(suburbCode))
                return;
            // When only one field is filled, the error is placed on the filled field's getter.
            if (string.IsNullOrEmpty(suburbCode) && !string.IsNullOrEmpty(postCode))
            {
                conn.AddError(this, postCodeGet, "If Post Code is filled out Suburb must also be filled out.");
            }
            else if (string.IsNullOrEmpty(postCode) && !string.IsNullOrEmpty(suburbCode))
            {
                conn.AddError(this, suburbCodeGet, "If Suburb is filled out Post Code must also be filled out.");
            }
            else
            {
                // The ? placeholders are positional, so parameters must be added in query order:
                // post code first, then suburb.
                int count = conn.FetchCount("SELECT COUNT(*) FROM Suburb WHERE PostCode = ? AND Suburb = ?", new Action<IDbCommand>(
                            cmd => {
                                cmd.AddParam("@PostCode", postCode);
                                cmd.AddParam("@Suburb", suburbCode);
                            }));
                     
                // A pair not found in Suburb is flagged on the suburb field.
                if (count == 0)
                    conn.AddError(this, suburbCodeGet, string.Format("Unknown Suburb/PostCode combination, '{0}' / '{1}'", suburbCode, postCode));
            }
        }

        protected void ValidateBSB(Connection conn, string bsb, Expression<Func<object>> bsbGet, bool required)
        {
            if (string.IsNullOrEmpty(bsb))
            {
                // A blank value passes unless required is set.
                if (required == false)
                    return;

                conn.AddError(this, bsbGet, "BSB is required.");
            }
            else
            {
                // Lengths outside 6 to 7 get this error; longer values also go on to the
                // seven-character checks below.
                if (bsb.Length < 6 || bsb.Length > 7)
                    conn.AddError(this, bsbGet, "BSB must be 6 or 7 characters in length.");

                if (bsb.Length == 6)
                {
                    // All six characters must be digits, and each non-digit adds its own error, so
                    // "12a4b6" adds two.
                    for (int i = 0; i <= 5; i++)
                    { 
                        if (!Char.IsDigit(bsb[i]))
                            conn.AddError(this, bsbGet, "BSB contains a non-digit character.");
                    }
                    bsb = bsb.Insert(3, "-");
                }
                else if (bsb.Length > 6)
                {
                    // With seven or more characters, positions 0 to 6 are checked except the
                    // separator at 3, and only the first non-digit is reported.
                    for (int i = 0; i <= 6; i++)
                    {
                        if (i != 3 && !Char.IsDigit(bsb[i]))
                        {
                            conn.AddError(this, bsbGet, "BSB contains a non-digit character.");
                            break;
                        }
                    }
                    // Position 3 must be a space or a dash, as in "123 456" or "123-456".
                    if (bsb[3] != ' ' && bsb[3] != '-')
                        conn.AddError(this, bsbGet, "BSB split character must be an empty space ' ' or a dash '-'.");
                    if (bsb[3] == ' ')
                    {
                        bsb = bsb.Remove(3, 1);
                        bsb = bsb.Insert(3, "-");
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stored form: "123456" and "123 456" both become "123-456". Blank input,
        /// lengths other than 6 or 7, and seven-character values with any other character at
        /// position 3 come back unchanged.
        /// </summary>
        protected string SetBSB(string bsb)
        {
            if (string.IsNullOrEmpty(bsb))
                return bsb;
            else if (bsb.Length < 6 || bsb.Length > 7)
                return bsb;
            else if (bsb.Length == 6)
            {
                bsb = bsb.Insert(3, "-");
                return bsb;
            }
            else
            {
                if (bsb[3] == '-')
                    return bsb;
                else
                {
                    if (bsb[3] == ' ')
                    {
                        bsb = bsb.Remove(3, 1);
                        bsb = bsb.Insert(3, "-");
                    }
                    return bsb;
                }
            }
        }

        /// <summary>
        /// Non-blank input gives the string of whatever LookupChecker.Check returns, or null when
        /// it returns nothing. Blank input gives the Gender lookup value whose string is "U", or
        /// null when there is no such value.
        /// </summary>
        protected string SetGenderBase(string value, Connection conn)
        {
            LookupChecker genderChecker = new LookupChecker(this, conn, "Gender", "Person", true, false);
            if (!string.IsNullOrEmpty(value))
            {
                object gender = genderChecker.Check(value, (string)null, true);
                if (gender != null)
                { 
                    return Convert.ToString(gender);
                }
            }
            else
            {
                LookupValue unknownGender = genderChecker.Values.FirstOrDefault(x => x.GetValueAsString() == "U");
                if (unknownGender != null)
                    return unknownGender.GetValueAsString();
            }
            return null;
        }
    }
}
