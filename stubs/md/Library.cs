// Stand-in for the reporting host's plug-in API (md.*): its data access and serialisation helpers.
using System;
using System.Data;
using System.IO;
using System.Xml.Serialization;

namespace md.Library
{
    public static class Access
    {
        static IDbConnection Opened(md.Connection.ItemInstance conn)
        {
            if (conn.idbConnection.State != ConnectionState.Open)
                conn.idbConnection.Open();
            return conn.idbConnection;
        }

        public static IDbCommand ParameterStart(md.Connection.ItemInstance conn)
        {
            return Opened(conn).CreateCommand();
        }

        public static IDataReader DataReaderOpen(md.Connection.ItemInstance conn, string sql)
        {
            return DataReaderOpen(ParameterStart(conn), sql);
        }

        public static IDataReader DataReaderOpen(IDbCommand cmd, string sql)
        {
            cmd.CommandText = sql;
            return cmd.ExecuteReader();
        }

        public static void ConnectionClose(md.Connection.ItemInstance conn)
        {
            conn.idbConnection.Close();
        }

        public static bool Check(md.Connection.ItemInstance conn)
        {
            return Opened(conn).State == ConnectionState.Open;
        }

        public static int ExecuteCommand(md.Connection.ItemInstance conn, string sql)
        {
            using (var cmd = ParameterStart(conn))
            {
                cmd.CommandText = sql;
                return cmd.ExecuteNonQuery();
            }
        }
    }

    public static class Serialize
    {
        public static string XmlStringWrite(object value)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(value.GetType()).Serialize(writer, value);
                return writer.ToString();
            }
        }

        public static object XmlStringRead(string xml, Type type)
        {
            using (var reader = new StringReader(xml))
                return new XmlSerializer(type).Deserialize(reader);
        }
    }
}
