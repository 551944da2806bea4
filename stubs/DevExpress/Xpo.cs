// Stand-in for DevExpress XPO (eXpress Persistent Objects) and DevExpress.Data.Filtering: the
// objects of an XPObject class are kept, one per row, in a table named after the class in the
// XmlDataSet file that the data layer's connection string names (Data Source=...), one column
// per public field, with the object's Oid. Saving writes the file, so the objects stay between
// runs; a collection loads them and binds to a grid with one column per public field.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;

namespace DevExpress.Xpo.DB
{
    /// <summary>
    /// Persists XPObject instances as rows of a DataSet in one XML file instead of a database. The
    /// file is read once and rewritten in full on every save of an object, on each Save of a
    /// collection item and on PurgeDeletedObjects.
    /// </summary>
    public enum AutoCreateOption { DatabaseAndSchema }
}

namespace DevExpress.Data.Filtering
{
    public abstract class CriteriaOperator
    {
        internal abstract bool Fits(object candidate);
    }

    /// <summary>A field (or property) equal to a value.</summary>
    public class BinaryOperator : CriteriaOperator
    {
        private readonly string _name;
        private readonly object _value;

        public BinaryOperator(string propertyName, object value)
        {
            _name = propertyName;
            _value = value;
        }

        internal override bool Fits(object candidate)
        {
            Type type = candidate.GetType();
            object actual = type.GetField(_name)?.GetValue(candidate) ?? type.GetProperty(_name)?.GetValue(candidate, null);
            return Equals(actual, _value);
        }
    }
}

namespace DevExpress.Xpo
{
    public interface IDataLayer : IDisposable { }

    /// <summary>The XmlDataSet data layer: a data set read from and written to its file.</summary>
    internal class XmlDataSetLayer : IDataLayer
    {
        private readonly string _file;
        internal readonly DataSet Data = new DataSet("XpoData");

        internal XmlDataSetLayer(string file)
        {
            _file = file;
            if (File.Exists(file))
                Data.ReadXml(file, XmlReadMode.ReadSchema);
        }

        internal static IEnumerable<FieldInfo> Fields(Type type) => type.GetFields(BindingFlags.Public | BindingFlags.Instance);

        internal DataTable Table(Type type)
        {
            DataTable table = Data.Tables[type.Name];
            if (table == null)
            {
                table = Data.Tables.Add(type.Name);
                table.Columns.Add("Oid", typeof(int));
            }
            foreach (FieldInfo field in Fields(type).Where(f => !table.Columns.Contains(f.Name)))
                table.Columns.Add(field.Name, Nullable.GetUnderlyingType(field.FieldType) ?? field.FieldType);
            return table;
        }

        internal void Write() => Data.WriteXml(_file, XmlWriteMode.WriteSchema);

        public void Dispose() { }
    }

    public static class XpoDefault
    {
        public static IDataLayer DataLayer { get; set; }

        public static Session Session { get; } = new Session();

        /// <summary>A data layer on the file of "XpoProvider=XmlDataSet;Data Source=file;...".</summary>
        public static IDataLayer GetDataLayer(string connectionString, AutoCreateOption autoCreateOption)
        {
            // Only the Data Source part is read. XpoProvider and autoCreateOption are ignored,
            // whereas DevExpress picks the provider that the string names.
            string file = connectionString.Split(';').Select(part => part.Split(new[] { '=' }, 2))
                .Where(pair => pair.Length == 2 && pair[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase)).Select(pair => pair[1].Trim()).First();
            return new XmlDataSetLayer(file);
        }
    }

    public class Session : Component
    {
        private XmlDataSetLayer Layer => (XmlDataSetLayer)XpoDefault.DataLayer ?? throw new InvalidOperationException("No data layer");

        internal IEnumerable<object> Load(Type type)
        {
            DataTable table = Layer.Table(type);
            foreach (DataRow row in table.Rows.Cast<DataRow>().ToList())
            {
                object item = Activator.CreateInstance(type, this);
                foreach (FieldInfo field in XmlDataSetLayer.Fields(type))
                    field.SetValue(item, row[field.Name] == DBNull.Value ? null : row[field.Name]);
                ((XPObject)item).Oid = (int)row["Oid"];
                yield return item;
            }
        }

        internal void Save(XPObject item)
        {
            DataTable table = Layer.Table(item.GetType());
            if (item.Oid == 0)
                item.Oid = table.Rows.Count == 0 ? 1 : table.Rows.Cast<DataRow>().Max(r => (int)r["Oid"]) + 1;
            DataRow row = table.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["Oid"] == item.Oid);
            if (row == null)
            {
                row = table.NewRow();
                row["Oid"] = item.Oid;
                table.Rows.Add(row);
            }
            foreach (FieldInfo field in XmlDataSetLayer.Fields(item.GetType()))
                row[field.Name] = field.GetValue(item) ?? DBNull.Value;
            Layer.Write();
        }

        /// <summary>Deletes the objects (from their collection too).</summary>
        public void Delete(ICollection objects)
        {
            foreach (XPObject item in objects.Cast<XPObject>().ToList())
            {
                DataTable table = Layer.Table(item.GetType());
                // The row is removed at once, so PurgeDeletedObjects only writes the file. In XPO
                // an XPObject is by default only marked deleted until it is purged.
                table.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["Oid"] == item.Oid)?.Delete();
                table.AcceptChanges();
                item.Oid = -1;
            }
            (objects as IList)?.Clear();
        }

        public void Save(ICollection objects)
        {
            foreach (XPObject item in objects.Cast<XPObject>().Where(o => o.Oid >= 0).ToList())
                Save(item);
        }

        public void PurgeDeletedObjects() => Layer.Write();
    }

    /// <summary>
    /// Saves at once, as Session does, unlike XPO's UnitOfWork, which holds changes until
    /// CommitChanges.
    /// </summary>
    public class UnitOfWork : Session { }

    public class XPObject
    {
        public XPObject() : this(XpoDefault.Session) { }

        public XPObject(Session session)
        {
            Session = session;
            // Runs for every construction here, including each object that Session.Load rebuilds
            // from a row. In XPO, AfterConstruction runs only for objects created in code.
            AfterConstruction();
        }

        public int Oid { get; internal set; }

        public Session Session { get; }

        public virtual void AfterConstruction() { }

        public void Save() => Session.Save(this);
    }

    /// <summary>The objects of one class, bound to a grid with one column per public field.</summary>
    public class XPCollection : BindingList<object>, ITypedList, ISupportInitialize
    {
        public Type ObjectType { get; set; }
        public Session Session { get; set; } = XpoDefault.Session;
        public bool DeleteObjectOnRemove { get; set; }

        public void Load()
        {
            Clear();
            foreach (object item in Session.Load(ObjectType))
                Add(item);
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) =>
            new PropertyDescriptorCollection(XmlDataSetLayer.Fields(ObjectType).Select(field => (PropertyDescriptor)new FieldDescriptor(field)).ToArray());

        public string GetListName(PropertyDescriptor[] listAccessors) => ObjectType.Name;

        public void BeginInit() { }
        public void EndInit() { }

        private class FieldDescriptor : PropertyDescriptor
        {
            private readonly FieldInfo _field;

            public FieldDescriptor(FieldInfo field) : base(field.Name, null) { _field = field; }

            public override Type ComponentType => _field.DeclaringType;
            public override bool IsReadOnly => false;
            public override Type PropertyType => _field.FieldType;
            public override bool CanResetValue(object component) => false;
            public override object GetValue(object component) => _field.GetValue(component);
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) => _field.SetValue(component, value);
            public override bool ShouldSerializeValue(object component) => false;
        }
    }

    /// <summary>The objects of class T that the criterion fits.</summary>
    public class XPCollection<T> : IEnumerable<T>
    {
        private readonly List<T> _items;

        public XPCollection(Session session, CriteriaOperator criteria)
        {
            _items = session.Load(typeof(T)).Cast<T>().Where(item => criteria == null || criteria.Fits(item)).ToList();
        }

        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
