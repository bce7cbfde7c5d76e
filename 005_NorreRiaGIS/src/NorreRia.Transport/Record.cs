/*
 * Gives reflection-based access to data records whose columns are properties marked with
 * FieldAttribute. A column can be reached by the attribute's Index, by property name or by
 * PropertyInfo. A record built without a columns record holds its own metadata: captions,
 * per-field flag bags, section names, the field-to-section map and caches of property lookups. A
 * record built with one forwards caption, section, flag and lookup calls to that shared record, so
 * many rows of one type reuse a single set of metadata. Typed getters turn null into a default
 * value, typed setters write through reflection, and the string setter parses text by the
 * property's declared type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using NorreRia.Conversion;
using NorreRia.GIS;


namespace NorreRia.Transport
{
    /// <summary>
    /// Derived record types declare their columns as properties carrying FieldAttribute. Clone
    /// creates its copy through Activator.CreateInstance(Type), which needs a public parameterless
    /// constructor on the runtime type.
    /// </summary>
    public class Record
    {
        /// <summary>
        /// Cached Type object passed to every GetCustomAttributes call; each of those calls also
        /// asks for inherited attributes.
        /// </summary>
        static Type TypeofFieldAttribute = typeof(FieldAttribute);
        
        /// <summary>
        /// Shared metadata record. When it is set, this instance's own metadata dictionaries are
        /// never created, and caption, section, flag and property-lookup calls go to it instead.
        /// When it is null, this instance is itself the metadata holder.
        /// </summary>
        private readonly Record _columns;
        /// <summary>
        /// Type whose properties are reflected over; name lookups use this instance's type even
        /// when their cache lives in _columns.
        /// </summary>
        private readonly Type _typeRecord;

        /// <summary>
        /// Field name to display caption; GetCaption falls back to the field name when there is no
        /// entry.
        /// </summary>
        private readonly Dictionary<string, string> _captions;
        /// <summary>
        /// Field name to a bag of named flags written by SetProperties; a bag is replaced as a
        /// whole on each update, never edited in place.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, object>> _properties;
        /// <summary>
        /// Cache of name lookups, including names that matched no property, which are stored as
        /// null.
        /// </summary>
        private readonly Dictionary<string, PropertyInfo> _propertyDictionary;
        /// <summary>
        /// Cache from FieldAttribute.Index to property; only successful lookups are stored here.
        /// </summary>
        private readonly Dictionary<ushort, PropertyInfo> _propertyIndexer;
        /// <summary>
        /// Lazily filled list of the type's runtime properties, used only when this record has a
        /// columns record.
        /// </summary>
        private IEnumerable<PropertyInfo> _propertyInfos;
        /// <summary>
        /// Simplified form of a property's type, built by GetType(PropertyInfo): TypeName is the
        /// plain or underlying type name, GenericName the bracketed part, and TypeHash the string
        /// hash of TypeName.
        /// </summary>
        public struct SimpleTypeDescription {
            public string TypeName;
            public string GenericName;
            public uint TypeHash;
        }
        /// <summary>
        /// Cache of type descriptions keyed by property; it is filled only by calls made through
        /// records that have a columns record.
        /// </summary>
        private readonly Dictionary<PropertyInfo, SimpleTypeDescription> _typeInfos;

        /// <summary>
        /// Ordered section names; a field's section is stored as an index into this list.
        /// </summary>
        private List<string> _sections;
        /// <summary>
        /// Field name to section index; -1 means the field got its caption before any section was
        /// added.
        /// </summary>
        private readonly Dictionary<string, int> _fieldSection;

        /// <summary>
        /// Cached count of columns that can be read and written; 0 means not yet counted, so a type
        /// with no such columns is recounted on every call.
        /// </summary>
        private int _columnsCanWriteCount;
        /// <summary>
        /// Cached count of readable columns, with the same meaning for 0 as above.
        /// </summary>
        private int _columnsCount;

        private bool _modified;
        private bool _inserted;
        private bool _deleted;
        private bool _visdible;
        private bool _changeParent;
        private bool _conflict;
                

        public Record(Type type) : this(type, null) { }

        /// <summary>
        /// Passing an existing record as columns makes this instance share that record's metadata
        /// instead of allocating its own; all status flags start false except Visdible, which
        /// starts true.
        /// </summary>
        public Record(Type type, Record columns)
        {
            _typeRecord = type;

            if (columns == null)
            {
                _captions = new Dictionary<string, string>();
                _properties = new Dictionary<string, Dictionary<string, object>>();
                _propertyDictionary = new Dictionary<string, PropertyInfo>();
                _propertyIndexer = new Dictionary<ushort, PropertyInfo>();
                _typeInfos = new Dictionary<PropertyInfo, SimpleTypeDescription>();
                _sections = new List<string>();
                _fieldSection = new Dictionary<string, int>();
            }
            else
                _columns = columns;

            _modified = _inserted = _deleted = false;
            _visdible=true;

            // 0 marks the column count as not yet computed; ColumnsCount fills it on first use.
            _columnsCount = 0;
        }

        /// <summary>
        /// Copies captions, flag bags, section names and the field-section map from the metadata
        /// holder into a new instance of the runtime type. The holder is the columns record if
        /// there is one, otherwise this record. Field values and status flags are not copied. The
        /// inner flag dictionaries are shared by reference, but SetProperties replaces a bag rather
        /// than editing it, so a later change on one record does not show up in the other.
        /// </summary>
        public Record Clone()
        {
            var t = GetType();
            var r = Activator.CreateInstance(t) as Record;
            var src = _columns ?? this;
            if (r != null)
            {
                foreach (var v in src._captions)
                    r._captions.Add(v.Key, v.Value);
                foreach (var v in src._properties)
                    r._properties.Add(v.Key, v.Value);
                foreach (var v in src._sections)
                    r._sections.Add(v);
                foreach (var v in src._fieldSection)
                    r._fieldSection.Add(v.Key, v.Value);
            }
            return r;             
        }

        #region PROPERTYES BODY
        //***********************************************************************
        public Record Columns
        {
            get { return _columns; }
        }

        public List<string> Sections
        {
            get { return _sections; }
        }

        public Dictionary<string, int> FieldSection
        {
            get { return _fieldSection; }
        }

        /// <summary>
        /// Counts columns with a getter and a setter, using the metadata holder and caching the
        /// result there.
        /// </summary>
        public int ColumnsCanWriteCount()
        {
            return _columns != null
                       ? InternalColumnsCanWriteCount(_columns)
                       : InternalColumnsCanWriteCount(this);
        }

        int InternalColumnsCanWriteCount(Record columns)
        {
            if (columns._columnsCanWriteCount == 0)
            {
                // Each property is paired with every FieldAttribute it carries, so a property with
                // two such attributes counts twice. Properties without the attribute produce no
                // pairs and drop out in SelectMany.
                var count = columns.GetPropertyInfos().Select(pi => new {pi, attrs = pi.GetCustomAttributes(TypeofFieldAttribute, true)}).
                    SelectMany(p => p.attrs, (pi, at) => new { pi, at }).Where(a => a.pi.pi.CanRead && a.pi.pi.CanWrite && a.at is FieldAttribute).Select(a => a.pi.pi).Count();
                columns._columnsCanWriteCount = count;
            }
            return columns._columnsCanWriteCount;
        }

        public int ColumnsCount()
        {
            return _columns != null
                       ? InternalColumnsCount(_columns)
                       : InternalColumnsCount(this);
        }

        int InternalColumnsCount(Record columns)
        {
            // Same pairing as above, but only a getter is required. CopyValues uses this count as
            // the bound for column indices.
            if (columns._columnsCount == 0)            
                columns._columnsCount = columns.GetPropertyInfos().Select(pi => new { pi, attrs = pi.GetCustomAttributes(TypeofFieldAttribute, true) }).
                    SelectMany(p => p.attrs, (pi, at) => new { pi, at }).Where(a => a.pi.pi.CanRead && a.at is FieldAttribute).Select(a => a.pi.pi).Count();
            return columns._columnsCount;
        }

        /// <summary>
        /// Finds the property whose FieldAttribute.Index equals index, through the metadata
        /// holder's cache, and reads it from this instance.
        /// </summary>
        public object GetValue(ushort index)
        {
            var pi = GetPropertyInfo(index);
            return pi.GetValue(this, null);
        }

        /// <summary>
        /// The typed getters map a null value to a default (null, 0, false or DateTime.MinValue).
        /// Other values go through System.Convert, which throws when a value cannot be converted to
        /// the target type.
        /// </summary>
        public String GetValueAsString(ushort index)
        {
            var value = GetValue(index);
            return value == null ? null : value.ToString();
        }

        public Int16 GetValueAsInt16(ushort index)
        {
            var value = GetValue(index);
            return value == null ? (short)0 : Convert.ToInt16(value);
        }

        public Int32 GetValueAsInt32(ushort index)
        {
            var value = GetValue(index);
            return value == null ? 0 : Convert.ToInt32(value);
        }

        public Int64 GetValueAsInt64(ushort index)
        {
            var value = GetValue(index);
            return value == null ? 0 : Convert.ToInt64(value);
        }

        public Boolean GetValueAsBoolean(ushort index)
        {
            var value = GetValue(index);
            return value != null && Convert.ToBoolean(value);
        }

        public Single GetValueAsSingle(ushort index)
        {
            var value = GetValue(index);
            return value == null ? 0 : Convert.ToSingle(value);
        }

        public Double GetValueAsDouble(ushort index)
        {
            var value = GetValue(index);
            return value == null ? 0 : Convert.ToDouble(value);
        }

        public Decimal GetValueAsDecimal(ushort index)
        {
            var value = GetValue(index);
            return value == null ? 0 : Convert.ToDecimal(value);
        }

        public DateTime GetValueAsDate(ushort index)
        {
            var value = GetValue(index);
            return value == null ? DateTime.MinValue : Convert.ToDateTime(value);
        }


        /// <summary>
        /// This casts rather than converts, so the property must hold a GeoPoint or a subtype of
        /// it.
        /// </summary>
        public GeoPoint GetValueGeoPoint(ushort index)
        {
            var value = GetValue(index);
            return value==null ? null : ((GeoPoint)value);
        }

        public GeoPoint[] GetValueGeoPointArr(ushort index)
        {
            var value = GetValue(index);
            return value == null ? null : ((GeoPoint[])value);
        }

        /// <summary>
        /// PropertyInfo overloads read the given property directly and bypass the index and name
        /// caches.
        /// </summary>
        public object GetValue(PropertyInfo pi)
        {
            return pi.GetValue(this, null);
        }

        public String GetValueAsString(PropertyInfo pi)
        {
            var value = GetValue(pi);
            return value == null ? null : value.ToString();
        }

        public Int16 GetValueAsInt16(PropertyInfo pi)
        {
            var value = GetValue(pi);
            return value == null ? (short)0 : Convert.ToInt16(value);
        }

        public Int32 GetValueAsInt32(PropertyInfo pi)
        {
            var value = GetValue(pi);
            return value == null ? 0 : Convert.ToInt32(value);
        }

        public Int64 GetValueAsInt64(PropertyInfo pi)
        {
            var value = GetValue(pi);
            return value == null ? 0 : Convert.ToInt64(value);
        }

        public Boolean GetValueAsBoolean(PropertyInfo pi)
        {
            var value = GetValue(pi);
            return value != null && Convert.ToBoolean(value);
        }

        public Single GetValueAsSingle(PropertyInfo pi)
        {
            var value = GetValue(pi);
            return value == null ? 0 : Convert.ToSingle(value);
        }
        /// <summary>
        /// Unlike GetValueAsSingle, this keeps a null value distinct from 0.
        /// </summary>
        public Single? GetValueAsSingleNullable(PropertyInfo pi)
        {
            var value = GetValue(pi);
            if (value == null) return null;            
            return Convert.ToSingle(value);
        }

        public Double GetValueAsDouble(PropertyInfo pi)
        {
            var value = GetValue(pi);
            return value == null ? 0 : Convert.ToDouble(value);
        }

        public Decimal GetValueAsDecimal(PropertyInfo pi)
        {
            var value = GetValue(pi);
            return value == null ? 0 : Convert.ToDecimal(value);
        }

        public DateTime GetValueAsDate(PropertyInfo pi)
        {
            var value = GetValue(pi);
            return value == null ? DateTime.MinValue : Convert.ToDateTime(value);
        }


        public GeoPoint GetValueGeoPoint(PropertyInfo pi)
        {
            var value = GetValue(pi);
            return value == null ? null : ((GeoPoint)value);
        }

        public GeoPoint[] GetValueGeoPointArr(PropertyInfo pi)
        {
            var value = GetValue(pi);
            return value == null ? null : ((GeoPoint[])value);
        }

        /// <summary>
        /// An unknown name gives null here. The name-based typed getters therefore return their
        /// defaults for such names instead of throwing.
        /// </summary>
        public object GetValue(string name)
        {
            var pi = GetPropertyInfo(name);
            return pi == null ? null : pi.GetValue(this, null);
        }

        public String GetValueAsString(string name)
        {
            var value = GetValue(name);
            return value == null ? null : value.ToString();
        }

        public Int16 GetValueAsInt16(string name)
        {
            var value = GetValue(name);
            return value == null ? (short)0 : Convert.ToInt16(value);
        }

        public Int32 GetValueAsInt32(string name)
        {
            var value = GetValue(name);
            return value == null ? 0 : Convert.ToInt32(value);
        }

        public Int64 GetValueAsInt64(string name)
        {
            var value = GetValue(name);
            return value == null ? 0 : Convert.ToInt64(value);
        }

        public Boolean GetValueAsBoolean(string name)
        {
            var value = GetValue(name);
            return value == null ? false : Convert.ToBoolean(value);
        }

        public Single GetValueAsSingle(string name)
        {
            var value = GetValue(name);
            return value == null ? 0 : Convert.ToSingle(value);
        }

        public Double GetValueAsDouble(string name)
        {
            var value = GetValue(name);
            return value == null ? 0 : Convert.ToDouble(value);
        }

        public Decimal GetValueAsDecimal(string name)
        {
            var value = GetValue(name);
            return value == null ? 0 : Convert.ToDecimal(value);
        }

        public DateTime GetValueAsDate(string name)
        {
            var value = GetValue(name);
            return value == null ? DateTime.MinValue : Convert.ToDateTime(value);
        }


        public GeoPoint GetValueGeoPoint(string name)
        {
            var value = GetValue(name);
            return value == null ? null : ((GeoPoint)value);
        }

        public GeoPoint[] GetValueGeoPointArr(string name)
        {
            var value = GetValue(name);
            return value == null ? null : ((GeoPoint[])value);
        }

        public String GetName(ushort index)
        {
            var pi = GetPropertyInfo(index);
            return pi.Name;
        }


        /// <summary>
        /// Writes to the metadata holder. It builds a new bag from every old flag except prop, adds
        /// prop with its new value and stores the bag under name. Names that match no property are
        /// ignored.
        /// </summary>
        public void SetProperties(string name, string prop, bool value)
        {
            if (_columns != null) { _columns.SetProperties(name, prop, value); return; }
            var pi = GetPropertyInfo(name);
            if (pi != null)
            {
                var props = new Dictionary<string, object>();
                Dictionary<string, object> oldProps;
                if (_properties.TryGetValue(name, out oldProps))
                    foreach (var p in oldProps)
                        if (!string.Equals(p.Key, prop))
                            props.Add(p.Key, p.Value);
                props.Add(prop, value);
                if (_properties.ContainsKey(name))
                    _properties[name] = props; else _properties.Add(name, props);
            }            
        }

        /// <summary>
        /// Reads the bag from this instance's _properties. A missing field or flag gives false;
        /// otherwise the stored value goes through Convert.ToBoolean.
        /// </summary>
        public bool GetPropertiesAsBool(string name, string prop)
        {
            Dictionary<string, object> props;
            if (_properties.TryGetValue(name, out props))
            {
                return props.ContainsKey(prop) && Convert.ToBoolean(props[prop]);
            }
            return false;
        }       


        /// <summary>
        /// Appends a section name; fields that get a caption after this call are placed in this
        /// section (see SetCaption).
        /// </summary>
        public void AddSection(string name)
        {
            _sections.Add(name);
        }

        /// <summary>
        /// Returns the field's section name. It returns an empty string when the field has no entry
        /// or its index is outside the list, as with -1.
        /// </summary>
        public string GetSection(string name)
        {
            if (_columns != null) return _columns.GetSection(name);
            int secNo;
            if (_fieldSection.TryGetValue(name, out secNo))
                if ((secNo > -1) && (secNo < _sections.Count))
                    return _sections[secNo];
            return string.Empty;
        }

        /// <summary>
        /// Sets or replaces the caption, then assigns the field to the section added most recently.
        /// Example: after AddSection("Main") and AddSection("Geo"), SetCaption("X", ...) stores
        /// index 1, so GetSection("X") returns "Geo". With no sections it stores -1. Call order
        /// therefore decides grouping: add a section first, then caption its fields.
        /// </summary>
        public void SetCaption(string name, string caption)
        {
            if (_columns != null) { _columns.SetCaption(name, caption); return; }
            string oldCaption;
            if (_captions.TryGetValue(name, out oldCaption))
                _captions[name] = caption;
            else _captions.Add(name, caption);
            int sectionId;
            if (_fieldSection.TryGetValue(name, out sectionId))
                _fieldSection[name] = _sections.Count - 1;
            else _fieldSection.Add(name, _sections.Count - 1);
        }

        public string GetCaption(string name)
        {
            if (_columns != null) return _columns.GetCaption(name);
            string caption;
            if (!_captions.TryGetValue(name, out caption))
                caption = name;
            return caption;
        }


        /// <summary>
        /// Returns the Format of the first FieldAttribute on the column, or Custom when none is
        /// found. The index and name forms resolve the property through the metadata holder.
        /// </summary>
        public HumanFormatType GetFormat(ushort index)
        {
            return _columns != null
                       ? InternalGetFormat(_columns, index)
                       : InternalGetFormat(this, index);
        }
        HumanFormatType InternalGetFormat(Record columns, ushort index)
        {
            var attrs = columns.GetPropertyInfo(index).GetCustomAttributes(TypeofFieldAttribute, true);
            foreach (var attr in attrs)
                if (attr is FieldAttribute)
                    return (attr as FieldAttribute).Format;
            return HumanFormatType.Custom;
        }


        public HumanFormatType GetFormat(string name)
        {
            return _columns != null
                       ? InternalGetFormat(_columns, name)
                       : InternalGetFormat(this, name);
        }
        HumanFormatType InternalGetFormat(Record columns, string name)
        {
            var attrs = columns.GetPropertyInfo(name).GetCustomAttributes(TypeofFieldAttribute, true);
            foreach (var attr in attrs)
                if (attr is FieldAttribute)
                    return (attr as FieldAttribute).Format;
            return HumanFormatType.Custom;
        }


        public HumanFormatType GetFormat(PropertyInfo pi)
        {
            var attrs = pi.GetCustomAttributes(TypeofFieldAttribute, true);
            foreach (var attr in attrs)
                if (attr is FieldAttribute)
                    return (attr as FieldAttribute).Format;
            return HumanFormatType.Custom;
        }


        /// <summary>
        /// Returns the Factor of the first FieldAttribute on the column, or 0 when the property has
        /// none.
        /// </summary>
        public float GetFactor(ushort index)
        {
            return _columns != null
                       ? InternalGetFactor(_columns, index)
                       : InternalGetFactor(this, index);
        }
        public float InternalGetFactor(Record columns, ushort index)
        {
            var attrs = columns.GetPropertyInfo(index).GetCustomAttributes(TypeofFieldAttribute, true);
            foreach (var attr in attrs)
                if (attr is FieldAttribute)
                    return (attr as FieldAttribute).Factor;
            return 0;
        }


        public float GetFactor(string name)
        {
            return _columns != null
                       ? InternalGetFactor(_columns, name)
                       : InternalGetFactor(this, name);
        }
        public float InternalGetFactor(Record columns, string name)
        {
            var attrs = columns.GetPropertyInfo(name).GetCustomAttributes(TypeofFieldAttribute, true);
            foreach (var attr in attrs)
                if (attr is FieldAttribute)
                    return (attr as FieldAttribute).Factor;
            return 0;                            
        }

        public float GetFactor(PropertyInfo pi)
        {            
            var attrs = pi.GetCustomAttributes(TypeofFieldAttribute, true);
            foreach (var attr in attrs)
                if (attr is FieldAttribute)
                    return (attr as FieldAttribute).Factor;
            return 0;                        
        }
        

        /// <summary>
        /// Returns IsIdentifier from the first FieldAttribute, or false when the property has none.
        /// </summary>
        public bool GetIsIdentifier(string name)
        {
            return _columns != null
                       ? InternalGetIsIdentifier(_columns, name)
                       : InternalGetIsIdentifier(this, name);
        }
        public bool InternalGetIsIdentifier(Record columns, string name)
        {
            var attrs = columns.GetPropertyInfo(name).GetCustomAttributes(TypeofFieldAttribute, true);
            foreach (var attr in attrs)
                if (attr is FieldAttribute)
                    return (attr as FieldAttribute).IsIdentifier;
            return false;
        }

        public bool GetIsIdentifier(PropertyInfo pi)
        {
            var attrs = pi.GetCustomAttributes(TypeofFieldAttribute, true);
            foreach (var attr in attrs)
                if (attr is FieldAttribute)
                    return (attr as FieldAttribute).IsIdentifier;
            return false;
        }


        /// <summary>
        /// With a columns record, the property list is fetched once and kept in this instance.
        /// Without one, it is fetched from the type on every call.
        /// </summary>
        public IEnumerable<PropertyInfo> GetPropertyInfos()
        {
            return _columns != null
                       ? _propertyInfos ?? (_propertyInfos = _typeRecord.GetRuntimeProperties())
                       : _typeRecord.GetRuntimeProperties();
        }

        public PropertyInfo GetPropertyInfo(string name)
        {
            return _columns != null
                       ? InternalGetPropertyInfo(_columns, name)
                       : InternalGetPropertyInfo(this, name);
        }
        /// <summary>
        /// Stores the result under name even when GetRuntimeProperty finds nothing, so a repeated
        /// miss returns null without another reflection call.
        /// </summary>
        PropertyInfo InternalGetPropertyInfo(Record columns, string name)
        {
            PropertyInfo pi;
            if (!columns._propertyDictionary.TryGetValue(name, out pi))
            {
                pi = _typeRecord.GetRuntimeProperty(name);
                columns._propertyDictionary.Add(name, pi);
            }
            return pi;
        }

        public PropertyInfo GetPropertyInfo(ushort index)
        {
            return _columns != null
                       ? InternalGetPropertyInfo(_columns, index)
                       : InternalGetPropertyInfo(this, index);
        }
        /// <summary>
        /// Scans properties in the order reflection returns them and takes the first one whose
        /// FieldAttribute.Index matches, so a later property with the same index is never reached.
        /// A miss returns null and is not cached, so the next call for that index scans again.
        /// </summary>
        PropertyInfo InternalGetPropertyInfo(Record columns, ushort index)
        {
            PropertyInfo pi;
            if (!columns._propertyIndexer.TryGetValue(index, out pi))
            {
                var pis = columns.GetPropertyInfos();
                foreach (var p in pis)
                {
                    var attrs = p.GetCustomAttributes(TypeofFieldAttribute, true);
                    foreach (var attr in attrs)
                    {
                        if (attr is FieldAttribute && (attr as FieldAttribute).Index == index)
                        {
                            columns._propertyIndexer.Add(index, p);
                            return p;
                        }
                    }
                }
            }
            return pi;
        }       

        /// <summary>
        /// Rethrows any failure with the requested index added to the message and keeps the
        /// original exception as the inner one.
        /// </summary>
        public SimpleTypeDescription GetType(ushort index)
        {
            try
            {
                var pi = GetPropertyInfo(index);
                return GetType(pi);
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("{0}. Index={1}", ex.Message, index), ex);
            }            
        }       

        /// <summary>
        /// Rethrows any failure with the requested name added to the message and keeps the original
        /// exception as the inner one.
        /// </summary>
        public SimpleTypeDescription GetType(string name)
        {
            try
            {
                var pi = GetPropertyInfo(name);
                return GetType(pi);
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("{0}. GetType({1})", ex.Message, name), ex);
            }            
        }        

        /// <summary>
        /// With a columns record, the holder computes the description once per property and caches
        /// it. Without one, the description is rebuilt on every call.
        /// </summary>
        public SimpleTypeDescription GetType(PropertyInfo pi)
        {
            SimpleTypeDescription style;
            if (_columns != null)
            {
                if (!_columns._typeInfos.TryGetValue(pi, out style))
                {
                    style = _columns.GetType(pi);
                    _columns._typeInfos.Add(pi, style);
                }
            }
            else
            {
                style = new SimpleTypeDescription();
                // Parses Type.ToString(). System.Nullable`1[System.Int32] gives TypeName
                // System.Int32 and GenericName System.Nullable`1[.
                // System.Collections.Generic.List`1[System.String] gives
                // System.Collections.Generic.List and System.String. NorreRia.GIS.GeoPoint[] gives
                // NorreRia.GIS.GeoPoint with an empty GenericName, while plain GeoPoint keeps a
                // null GenericName.
                var r = pi.PropertyType.ToString();
                if (r.Contains("["))
                {
                    const string nullable = "System.Nullable`1[";
                    if (r.IndexOf(nullable, StringComparison.Ordinal) > -1)
                    {
                        // The prefix is 18 characters long. Skipping it and the closing bracket
                        // leaves the underlying name; for System.Int32 that is 31 - 18 - 1 = 12
                        // characters.
                        style.TypeName = r.Substring(nullable.Length, r.Length - nullable.Length - 1);
                        style.GenericName = nullable;
                    }
                    else
                    {
                        var elm = r.Split('[', ']');
                        // Removing `1 strips the generic arity marker from the outer type name;
                        // elm[1] is the text between the first pair of brackets.
                        style.TypeName = elm[0].Replace("`1", string.Empty);
                        style.GenericName = elm[1];
                    }
                }
                else
                {
                    style.TypeName = r;
                }
            }
            // string.GetHashCode is not guaranteed to stay the same across processes or runtimes,
            // so TypeHash is only suited to comparisons within one run.
            style.TypeHash = (uint)style.TypeName.GetHashCode();            
            return style;
        }        

        /// <summary>
        /// Reflection stores null as is for reference and nullable properties; for a non-nullable
        /// value type it sets the type's default.
        /// </summary>
        public void ClearValue(string name)
        {
            var pi = GetPropertyInfo(name);
            pi.SetValue(this, null, null);
        }

        /// <summary>
        /// Reads column index from the record given as from and writes the value into this
        /// instance, skipping properties without a setter. A failed write is rethrown with the
        /// index, the type description and the value in the message.
        /// </summary>
        public void AssignValue(ushort index, object from, object to)
        {
            var pi = GetPropertyInfo(index);
            var v = pi.GetValue(from, null);            
            try
            {
                if (pi.CanWrite)
                    pi.SetValue(this, v, null);
            }
            catch (Exception ex)
            {
                var type = GetType(pi);
                throw new Exception(String.Format("{0}. Index: {1} Type: {2} Generic: {3} Data: {4}", ex.Message, index, type.TypeName, type.GenericName, v), ex);
            }
        }

        /// <summary>
        /// The index, name and PropertyInfo setters pass the value straight to reflection, which
        /// throws when the value's type does not fit the property.
        /// </summary>
        public void SetValue(ushort index, object value)
        {
            var pi = GetPropertyInfo(index);
            pi.SetValue(this, value, null);
        }

        
        public void SetValue(string name, object value)
        {
            var pi = GetPropertyInfo(name);
            pi.SetValue(this, value, null);
        }

        public void SetValue(PropertyInfo pi, object value)
        {
            pi.SetValue(this, value, null);
        }


        public void SetValue(PropertyInfo pi, string value)
        {
            pi.SetValue(this, value, null);
        }

        public void SetValue(PropertyInfo pi, int value)
        {
            pi.SetValue(this, value, null);
        }
        public void SetValue(PropertyInfo pi, int? value)
        {
            pi.SetValue(this, value, null);
        }

        public void SetValue(PropertyInfo pi, float value)
        {
            pi.SetValue(this, value, null);
        }

        public void SetValue(PropertyInfo pi, float? value)
        {
            pi.SetValue(this, value, null);
        }

        public void SetValue(PropertyInfo pi, double value)
        {
            pi.SetValue(this, value, null);
        }

        public void SetValue(PropertyInfo pi, double? value)
        {
            pi.SetValue(this, value, null);
        }

        public void SetValue(PropertyInfo pi, decimal value)
        {
            pi.SetValue(this, value, null);
        }

        public void SetValue(PropertyInfo pi, decimal? value)
        {
            pi.SetValue(this, value, null);
        }

        public void SetValue(PropertyInfo pi, Boolean value)
        {
            pi.SetValue(this, value, null);
        }

        public void SetValue(PropertyInfo pi, Boolean? value)
        {
            pi.SetValue(this, value, null);
        }


        public void SetValue(PropertyInfo pi, GeoPoint value)
        {
            pi.SetValue(this, value, null);
        }

        public void SetValue(PropertyInfo pi, GeoPoint[] value)
        {
            pi.SetValue(this, value, null);
        }

        /// <summary>
        /// Replaces every '.' with the current culture's decimal separator before converting, so
        /// "3.5" reads as 3.5 in a culture that uses ','. A null or unparsable string yields NaN
        /// instead of throwing.
        /// </summary>
        static float StringToSingle(string value)
        {
            try
            {
                return Convert.ToSingle(value.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
            }
            catch
            {
                return float.NaN;
            }
        }

        /// <summary>
        /// Same conversion as StringToSingle, producing a double and NaN on failure.
        /// </summary>
        static double StringToDouble(string value)
        {
            try
            {
                return Convert.ToDouble(value.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
            }
            catch
            {
                return double.NaN;
            }
        }

        /// <summary>
        /// Same conversion, but failure gives 0 because decimal has no NaN value.
        /// </summary>
        static decimal StringToDecimal(string value)
        {
            try
            {
                return Convert.ToDecimal(value.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
            }
            catch
            {
                return 0;
            }
        }


        /// <summary>
        /// Picks a conversion from the property's TypeName. Nullable types are reduced to their
        /// underlying name, so int? or double? properties take this path too. Int16, Int32, Int64,
        /// Boolean and DateTime conversions throw on bad text, while Single, Double and Decimal
        /// fall back as the StringTo helpers do. Types that are not listed, such as GeoPoint, leave
        /// the property unchanged without an error.
        /// </summary>
        public void SetValue(string name, string value)
        {
            var pi = GetPropertyInfo(name);
            var type = GetType(pi);
            if (type.TypeName.Equals("System.String"))
                pi.SetValue(this, Convert.ToString(value), null);
            else if (type.TypeName.Equals("System.Int16"))
                pi.SetValue(this, Convert.ToInt16(value), null);
            else if (type.TypeName.Equals("System.Int32"))
                pi.SetValue(this, Convert.ToInt32(value), null);
            else if (type.TypeName.Equals("System.Int64"))
                pi.SetValue(this, Convert.ToInt64(value), null);
            else if (type.TypeName.Equals("System.Boolean"))
                pi.SetValue(this, Convert.ToBoolean(value), null);
            else if (type.TypeName.Equals("System.Single"))
                pi.SetValue(this, StringToSingle(value), null);
            else if (type.TypeName.Equals("System.Double"))
                pi.SetValue(this, StringToDouble(value), null);
            else if (type.TypeName.Equals("System.Decimal"))
                pi.SetValue(this, StringToDecimal(value), null);
            else if (type.TypeName.Equals("System.DateTime"))
                pi.SetValue(this, Convert.ToDateTime(value), null);            
        }

        public void SetValue(string name, int value)
        {
            GetPropertyInfo(name).SetValue(this, value, null);
        }
        public void SetValue(string name, int? value)
        {
            GetPropertyInfo(name).SetValue(this, value, null);
        }

        public void SetValue(string name, float value)
        {
            GetPropertyInfo(name).SetValue(this, value, null);
        }

        public void SetValue(string name, float? value)
        {
            GetPropertyInfo(name).SetValue(this, value, null);
        }

        public void SetValue(string name, double value)
        {
            GetPropertyInfo(name).SetValue(this, value, null);
        }

        public void SetValue(string name, double? value)
        {
            GetPropertyInfo(name).SetValue(this, value, null);
        }

        public void SetValue(string name, decimal value)
        {
            GetPropertyInfo(name).SetValue(this, value, null);
        }

        public void SetValue(string name, decimal? value)
        {
            GetPropertyInfo(name).SetValue(this, value, null);
        }

        public void SetValue(string name, Boolean value)
        {
            GetPropertyInfo(name).SetValue(this, value, null);
        }

        public void SetValue(string name, Boolean? value)
        {
            GetPropertyInfo(name).SetValue(this, value, null);
        }


        /// <summary>
        /// Copies every column from record, walking indices 0 to ColumnsCount() - 1. It expects
        /// FieldAttribute indices to run from 0 without gaps, so that each index in that range
        /// resolves to a property.
        /// </summary>
        public void CopyValues(Record record)
        {
            var columnsCount = ColumnsCount();
            for (ushort i = 0; i < columnsCount; i++)
            {
                try
                {
                    AssignValue(i, record, this);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
        }        

        //*************************************************************************
        public bool Modified
        {
            get { return _modified; }
            set { _modified = value; }
        }
        public bool Inserted
        {
            get { return _inserted; }
            set { _inserted = value; }
        }
        public bool Deleted
        {
            get { return _deleted; }
            set { _deleted = value; }
        }
        /// <summary>
        /// The status flags are plain storage: this class sets them only in the constructor and
        /// never reads them.
        /// </summary>
        public bool Visdible
        {
            get { return _visdible; }
            set { _visdible = value; }
        }
        public bool ChangeParent
        {
            get { return _changeParent; }
            set { _changeParent = value; }
        }
        public bool Conflict
        {
            get { return _conflict; }
            set { _conflict = value; }
        }
        #endregion       
    }
}
