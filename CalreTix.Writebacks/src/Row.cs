/*
 * Builds an instance of a row type from one source record. The constructor first creates every
 * Inner-marked sub-object recursively. It then copies each field into the property whose From
 * column matches, turning the text <null> into null, and finally lets the object run its own
 * post-construction step. Properties flattens the root and all nested inner objects into one list,
 * so mapped columns can sit at any depth.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using md.Types;
using md.Types.Writeback;

namespace CalreTix.Writebacks {
    public class Row<T> where T : BasicBase, new() {


        #region Constructors

        public T Object { get; private set; }

        /// <summary>
        /// Constructor to Initialize Converted Object
        /// </summary>
        /// <param name="recordIndex"></param>
        public Row(int recordIndex) {
            Object = new T {RecordIndex = recordIndex};
            RecursiveCreateInners(Object, recordIndex);
        }
        private void RecursiveCreateInners(object instance, int recordIndex) {
            var properties = instance.GetType().GetProperties().Where(x => x.HasAttribute<InnerAttribute>());
            foreach (var attrInfo in properties) {
                // Each Inner property type needs a public parameterless constructor and must
                // derive from BasicBase for the cast; every inner object gets the row's record
                // index.
                var value = (BasicBase)Activator.CreateInstance(attrInfo.PropertyType);
                value.RecordIndex = recordIndex;
                attrInfo.SetValue(instance, value);
                RecursiveCreateInners(value, recordIndex);
            }
        }
        public Row(DataRecordItem source, Connection conn, int recordIndex): this(recordIndex) {
            // The inner objects were created by the chained constructor, which matters because
            // ObjectDetails reads each inner value in order to walk into it.
            var list = Properties
                            .Where(y => y.From != null && y.From.ColNo >= 0);
            foreach (var item in list) {
                var sourceObj = source.fields[item.From.ColNo].value;
                item.SetValue((sourceObj is string && ((string)sourceObj).Equals("<null>")) ? null : sourceObj, conn);
            }
            Object.PostConstructionProcess(conn, source);
        }

        #endregion Constructors

        /// <summary>
        /// Gets all properties in the passed object.
        /// </summary>
        public Property[] Properties {
            get {
                // The root comes first, then nested objects with the deepest first: a root R whose
                // inner A holds B gives R, B, A. The array is rebuilt on every read.
                return EnumerableExtensions.Prepend(
                        new ObjectDetails(Object).ObjDetails, new ObjectDetails(Object)
                    )
                    .SelectMany(x => x.Properties)
                    .ToArray();
            }
        }

        

        /// <summary>
        /// Class to Recursively fetch properties of Row Object
        /// </summary>
        private class ObjectDetails{
            public ObjectDetails(PropertyInfo info, object baseObject) : this((BasicBase) info.GetValue(baseObject)) {
            }

            public ObjectDetails(BasicBase obj) {
                Object = obj;
            }

            public BasicBase Object { get; set; }

            public IEnumerable<Property> Properties {
                get {
                    return Object.GetType().GetProperties(BindingFlags.FlattenHierarchy | BindingFlags.Instance |BindingFlags.Public)
                            .Select(x => new Property() {Object = Object, Info = x});
                }
            }
            public IEnumerable<ObjectDetails> ObjDetails {
                get {
                    var items =
                        Properties.Select(x => x.Info)
                            .Where(x => x.HasAttribute<InnerAttribute>());
                    var list = new List<ObjectDetails>();
                    foreach (var item in items) {
                        var objDetails = new ObjectDetails(item, Object);
                        // Nested objects are added before the object that holds them.
                        list.AddRange(objDetails.ObjDetails.Append(objDetails));
                    }
                    return list;
                }
            }
        }
    }
}
