// Stand-in for the Dapper.SimpleCRUD package (not served by any registry here): the extension methods and
// attributes that CYMETIX.ORM.BaseRepository calls, written from those calls. It builds SQL Server SQL and
// hands it to Dapper.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Dapper
{
    /// <summary>Names the table a class maps.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute
    {
        /// <summary>
        /// Only the table name is kept here; Dapper.SimpleCRUD's TableAttribute also has a Schema
        /// property, which this stub lacks.
        /// </summary>
        public TableAttribute(string tableName) { Name = tableName; }
        public string Name { get; private set; }
    }

    /// <summary>Marks the identity key of a table.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class KeyAttribute : Attribute { }

    /// <summary>Editable(false) keeps a property out of INSERT and UPDATE.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class EditableAttribute : Attribute
    {
        public EditableAttribute(bool allowEdit) { AllowEdit = allowEdit; }
        public bool AllowEdit { get; private set; }
    }

    public static class SimpleCRUD
    {
        static string TableName(Type type)
        {
            var table = type.GetCustomAttributes(typeof(TableAttribute), true).OfType<TableAttribute>().FirstOrDefault();
            return "[" + (table != null ? table.Name : type.Name) + "]";
        }

        static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(Guid) || type == typeof(byte[]) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan);
        }

        static PropertyInfo KeyProperty(Type type)
        {
            var props = type.GetProperties();
            return props.FirstOrDefault(p => p.GetCustomAttributes(typeof(KeyAttribute), true).Any())
                ?? props.FirstOrDefault(p => string.Equals(p.Name, "Id", StringComparison.OrdinalIgnoreCase))
                ?? throw new ArgumentException("Entity must have at least one [Key] or Id property");
        }

        static IEnumerable<PropertyInfo> EditableProperties(Type type)
        {
            var key = KeyProperty(type);
            return type.GetProperties().Where(p => p != key && p.CanRead && p.CanWrite && IsSimple(p.PropertyType)
                && !p.GetCustomAttributes(typeof(EditableAttribute), true).OfType<EditableAttribute>().Any(e => !e.AllowEdit));
        }

        static string WhereOf(object whereConditions)
        {
            var props = whereConditions == null ? new PropertyInfo[0] : whereConditions.GetType().GetProperties();
            return props.Length == 0 ? "" : " where " + string.Join(" and ", props.Select(p => "[" + p.Name + "] = @" + p.Name));
        }

        /// <summary>
        /// The key column is always left out of the insert and the id is read back with
        /// SCOPE_IDENTITY, so only identity keys work here. Dapper.SimpleCRUD instead gives an
        /// empty Guid key a new value and inserts it.
        /// </summary>
        public static TKey Insert<TKey>(this IDbConnection connection, object entityToInsert, IDbTransaction transaction = null)
        {
            var type = entityToInsert.GetType();
            var cols = EditableProperties(type).ToList();
            var sql = "insert into " + TableName(type) + " (" + string.Join(", ", cols.Select(p => "[" + p.Name + "]"))
                + ") values (" + string.Join(", ", cols.Select(p => "@" + p.Name)) + "); select SCOPE_IDENTITY() as id";
            var id = connection.ExecuteScalar(sql, entityToInsert, transaction);
            var result = (TKey)Convert.ChangeType(id, typeof(TKey));
            var key = KeyProperty(type);
            if (key.CanWrite && key.PropertyType == typeof(TKey)) key.SetValue(entityToInsert, result, null);
            return result;
        }

        public static T Get<T>(this IDbConnection connection, object id, IDbTransaction transaction = null)
        {
            var sql = "select * from " + TableName(typeof(T)) + " where [" + KeyProperty(typeof(T)).Name + "] = @id";
            return connection.Query<T>(sql, new { id }, transaction).FirstOrDefault();
        }

        public static IEnumerable<T> GetList<T>(this IDbConnection connection, object whereConditions, IDbTransaction transaction = null)
        {
            return connection.Query<T>("select * from " + TableName(typeof(T)) + WhereOf(whereConditions), whereConditions, transaction);
        }

        public static IEnumerable<T> GetList<T>(this IDbConnection connection, string conditions, object parameters = null, IDbTransaction transaction = null)
        {
            return connection.Query<T>("select * from " + TableName(typeof(T)) + " " + conditions, parameters, transaction);
        }

        public static IEnumerable<T> GetListPaged<T>(this IDbConnection connection, int pageNumber, int rowsPerPage, string conditions, string orderby, object parameters = null, IDbTransaction transaction = null)
        {
            if (string.IsNullOrWhiteSpace(orderby)) orderby = "[" + KeyProperty(typeof(T)).Name + "]";
            var sql = "select * from " + TableName(typeof(T)) + " " + conditions + " order by " + orderby
                + " offset " + (Math.Max(pageNumber, 1) - 1) * rowsPerPage + " rows fetch next " + rowsPerPage + " rows only";
            return connection.Query<T>(sql, parameters, transaction);
        }

        public static int RecordCount<T>(this IDbConnection connection, string conditions = "", object parameters = null, IDbTransaction transaction = null)
        {
            return connection.ExecuteScalar<int>("select count(1) from " + TableName(typeof(T)) + " " + conditions, parameters, transaction);
        }

        public static int Update(this IDbConnection connection, object entityToUpdate, IDbTransaction transaction = null)
        {
            var type = entityToUpdate.GetType();
            var key = KeyProperty(type);
            var sql = "update " + TableName(type) + " set " + string.Join(", ", EditableProperties(type).Select(p => "[" + p.Name + "] = @" + p.Name))
                + " where [" + key.Name + "] = @" + key.Name;
            return connection.Execute(sql, entityToUpdate, transaction);
        }

        public static int Delete<T>(this IDbConnection connection, object id, IDbTransaction transaction = null)
        {
            var sql = "delete from " + TableName(typeof(T)) + " where [" + KeyProperty(typeof(T)).Name + "] = @id";
            return connection.Execute(sql, new { id }, transaction);
        }

        public static int DeleteList<T>(this IDbConnection connection, string conditions, object parameters = null, IDbTransaction transaction = null)
        {
            return connection.Execute("delete from " + TableName(typeof(T)) + " " + conditions, parameters, transaction);
        }
    }
}
