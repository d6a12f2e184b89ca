// Stand-in for the ADODB interop library (Microsoft ActiveX Data Objects). It offers the members the
// program calls and hands every statement on to System.Data.Odbc, so the program's ODBC connection
// string reaches PostgreSQL through unixODBC and the psqlODBC driver.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;

namespace ADODB
{
    public enum CursorTypeEnum { adOpenUnspecified = -1, adOpenForwardOnly = 0, adOpenKeyset = 1, adOpenDynamic = 2, adOpenStatic = 3 }
    public enum LockTypeEnum { adLockUnspecified = -1, adLockReadOnly = 1, adLockPessimistic = 2, adLockOptimistic = 3, adLockBatchOptimistic = 4 }
    public enum DataTypeEnum { adInteger = 3, adVarChar = 200, adVarWChar = 202, adLongVarWChar = 203, adLongVarBinary = 205 }
    public enum ParameterDirectionEnum { adParamInput = 1 }
    public enum CommandTypeEnum { adCmdUnspecified = -1, adCmdText = 1 }
    public enum ConnectModeEnum { adModeUnknown = 0 }

    public class Connection
    {
        internal OdbcConnection odbc;
        internal OdbcTransaction transaction;

        /// <summary>
        /// UserID, Password and Options are ignored and only the connection string is used, unlike
        /// ADO, which applies a given user ID and password.
        /// </summary>
        public void Open(string ConnectionString, string UserID, string Password, int Options)
        {
            odbc = new OdbcConnection(ConnectionString);
            odbc.Open();
        }

        public void Close()
        {
            if (transaction != null)
                transaction.Rollback();
            transaction = null;
            if (odbc != null)
                odbc.Close();
            odbc = null;
        }

        public int BeginTrans()
        {
            transaction = odbc.BeginTransaction();
            return 1;
        }

        public void CommitTrans()
        {
            transaction.Commit();
            transaction = null;
        }

        public void RollbackTrans()
        {
            transaction.Rollback();
            transaction = null;
        }

        internal OdbcCommand NewCommand(string sql)
        {
            OdbcCommand cmd = odbc.CreateCommand();
            cmd.CommandText = sql;
            cmd.Transaction = transaction;
            return cmd;
        }
    }

    public class ConnectionClass : Connection
    {
    }

    public class Field
    {
        private readonly object value;

        internal Field(object value)
        {
            this.value = value;
        }

        public object Value
        {
            get { return value; }
        }

        public int ActualSize
        {
            get
            {
                if (value == null || value is DBNull)
                    return 0;
                if (value is byte[])
                    return ((byte[])value).Length;
                return value.ToString().Length;
            }
        }
    }

    public class Fields
    {
        private readonly Recordset owner;

        internal Fields(Recordset owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return owner.table.Columns.Count; }
        }

        public Field this[object Index]
        {
            get
            {
                DataRow row = owner.table.Rows[owner.position];
                if (Index is string)
                    return new Field(row[(string)Index]);
                return new Field(row[Convert.ToInt32(Index)]);
            }
        }
    }

    public class Recordset
    {
        internal DataTable table = new DataTable();
        internal int position;
        private bool forwardOnly;

        public Recordset()
        {
            Fields = new Fields(this);
        }

        public Fields Fields { get; private set; }

        public Field this[object Index]
        {
            get { return Fields[Index]; }
        }

        /// <summary>
        /// LockType is ignored and all rows are read into memory at once, so changes made after
        /// Open are not seen, unlike ADO's keyset and dynamic cursors.
        /// </summary>
        public void Open(object Source, object ActiveConnection, CursorTypeEnum CursorType, LockTypeEnum LockType, int Options = -1)
        {
            OdbcCommand cmd;
            if (Source is Command)
                cmd = ((Command)Source).Build();
            else
                cmd = ((Connection)ActiveConnection).NewCommand((string)Source);
            table = new DataTable();
            using (cmd)
            using (OdbcDataReader reader = cmd.ExecuteReader())
            {
                // Filled by hand: DataTable.Load takes keys, NOT NULL and text sizes from the
                // driver's schema and throws on joins and long texts. Like ADO, a repeated column
                // name is kept (renamed here) and the name finds the first one.
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    string name = reader.GetName(i);
                    while (table.Columns.Contains(name))
                        name += "_";
                    table.Columns.Add(name, typeof(object));
                }
                object[] values = new object[reader.FieldCount];
                while (reader.FieldCount > 0 && reader.Read())
                {
                    reader.GetValues(values);
                    table.Rows.Add(values);
                }
            }
            position = 0;
            forwardOnly = CursorType == CursorTypeEnum.adOpenForwardOnly;
        }

        public void Close()
        {
            // Close leaves an empty recordset whose EOF reads true, unlike ADO, which raises an
            // error when a closed Recordset is read.
            table = new DataTable();
            position = 0;
        }

        public bool EOF
        {
            get { return position >= table.Rows.Count; }
        }

        public int RecordCount
        {
            get { return forwardOnly ? -1 : table.Rows.Count; }
        }

        public void MoveNext()
        {
            // Moving past the end just goes further here, unlike ADO, which raises an error when
            // EOF is already true.
            position++;
        }
    }

    public class RecordsetClass : Recordset
    {
    }

    public class Parameter
    {
        public string Name { get; set; }
        public DataTypeEnum Type { get; set; }
        public ParameterDirectionEnum Direction { get; set; }
        public int Size { get; set; }
        public object Value { get; set; }

        internal OdbcParameter ToOdbc()
        {
            OdbcParameter p = new OdbcParameter();
            p.ParameterName = Name;
            switch (Type)
            {
                case DataTypeEnum.adInteger: p.OdbcType = OdbcType.Int; break;
                case DataTypeEnum.adVarChar: p.OdbcType = OdbcType.VarChar; break;
                case DataTypeEnum.adLongVarBinary: p.OdbcType = OdbcType.VarBinary; break;
                default: p.OdbcType = OdbcType.NVarChar; break;
            }
            p.Value = Value ?? DBNull.Value;
            if (Size > 0 && !(Value is byte[]))
                p.Size = Size;
            return p;
        }
    }

    public class ParameterClass : Parameter
    {
    }

    public class Parameters
    {
        internal readonly List<Parameter> list = new List<Parameter>();

        public void Append(object Object)
        {
            list.Add((Parameter)Object);
        }

        public int Count
        {
            get { return list.Count; }
        }
    }

    public class Command
    {
        public Command()
        {
            Parameters = new Parameters();
        }

        public Connection ActiveConnection { get; set; }
        public string CommandText { get; set; }
        public CommandTypeEnum CommandType { get; set; }
        public Parameters Parameters { get; private set; }

        public Parameter CreateParameter(string Name, DataTypeEnum Type, ParameterDirectionEnum Direction, int Size, object Value)
        {
            return new Parameter { Name = Name, Type = Type, Direction = Direction, Size = Size, Value = Value };
        }

        internal OdbcCommand Build()
        {
            OdbcCommand cmd = ActiveConnection.NewCommand(CommandText);
            foreach (Parameter p in Parameters.list)
                cmd.Parameters.Add(p.ToOdbc());
            return cmd;
        }

        /// <summary>
        /// Returns null and ignores the Parameters and Options arguments, unlike ADO, whose Execute
        /// returns a Recordset and takes parameter values from that argument.
        /// </summary>
        public Recordset Execute(out object RecordsAffected, ref object Parameters, int Options)
        {
            using (OdbcCommand cmd = Build())
                RecordsAffected = cmd.ExecuteNonQuery();
            return null;
        }
    }

    public class CommandClass : Command
    {
    }
}
