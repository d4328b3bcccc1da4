/*
 * Encodes Lua tables into compact binary messages and decodes such messages back into Lua tables,
 * following type layouts loaded from Lua. Init turns two Lua tables of message layouts into field
 * lists sorted by position, through DecodeStruct and DecodeType, keyed by a "major.minor" message
 * key. Encode first sizes the message with GetFieldsSize and allocates exactly that many bytes
 * plus a two-byte header. It then fills them through WriteFields and WriteField, so the sizing
 * path and the writing path must agree byte for byte. Decode walks the other layout set with
 * ReadFields and ReadField to build new Lua tables. Init must run before Encode or Decode, because
 * both dictionaries are created only there.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Network
{

    public class Proto
    {
        /// <summary>
        /// Wire kinds, named by the "kind" strings of the layout tables; Int and Uint are handled
        /// as 64-bit values everywhere in this class, and the floats as IEEE single and double.
        /// </summary>
        public enum Kind
        {

            Bool = 0,
            Int = 1,
            Int8 = 2,
            Int16 = 3,
            Int32 = 4,
            Int64 = 5,
            Uint = 6,
            Uint8 = 7,
            Uint16 = 8,
            Uint32 = 9,
            Uint64 = 10,
            Float32 = 11,
            Float64 = 12,
            Array = 13,
            Ptr = 14,
            Slice = 15,
            String = 16,
            Struct = 17,
            Map = 18
        }

        /// <summary>
        /// One node of a type tree. Len applies only to Array, Elem to Array, Ptr, Slice and Map,
        /// Key only to Map, and Fields only to Struct; DecodeType leaves the others unset.
        /// </summary>
        public class Type
        {
            public Kind Kind;
            public Type Key;
            public Type Elem;
            public int Len;
            public List<Field> Fields;
        }

        /// <summary>
        /// A named struct member. Pos fixes its place in the byte stream, because structs are
        /// written and read in ascending Pos order with no names or tags on the wire.
        /// </summary>
        public class Field : IComparable<Field>
        {
            public string Name;
            public int Pos;
            public Type Type;
            #region IComparable<Field> Members

            /// <summary>
            /// Orders by Pos ascending. Two fields with the same Pos compare equal, and since
            /// List.Sort is not stable, their relative order after sorting is not fixed.
            /// </summary>
            public int CompareTo(Field other)
            {
                if (Pos > other.Pos)
                {
                    return 1;
                }
                else if (Pos == other.Pos)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }

            #endregion
        }

        /// <summary>
        /// Layouts by message key that Encode uses to build outgoing bytes.
        /// </summary>
        private Dictionary<string, List<Field>> _protoIn;

        /// <summary>
        /// Layouts by message key that Decode uses for incoming bytes. Keys must have the decimal
        /// form VirtualConn rebuilds from the header bytes, such as "3.12", with no leading zeros
        /// or spaces.
        /// </summary>
        private Dictionary<string, List<Field>> _protoOut;

        /// <summary>
        /// Maps a layout's "kind" string to a Kind. Matching is exact and case-sensitive; any other
        /// string, including null, falls to the default case and throws.
        /// </summary>
        public Kind GetKind(string type)
        {
            switch (type)
            {
                case "bool":
                    return Kind.Bool;
                case "int":
                    return Kind.Int;
                case "int8":
                    return Kind.Int8;
                case "int16":
                    return Kind.Int16;
                case "int32":
                    return Kind.Int32;
                case "int64":
                    return Kind.Int64;
                case "uint":
                    return Kind.Uint;
                case "uint8":
                    return Kind.Uint8;
                case "uint16":
                    return Kind.Uint16;
                case "uint32":
                    return Kind.Uint32;
                case "uint64":
                    return Kind.Uint64;
                case "float32":
                    return Kind.Float32;
                case "float64":
                    return Kind.Float64;
                case "array":
                    return Kind.Array;
                case "ptr":
                    return Kind.Ptr;
                case "slice":
                    return Kind.Slice;
                case "string":
                    return Kind.String;
                case "struct":
                    return Kind.Struct;
                case "map":
                    return Kind.Map;
                default:
                    throw new Exception("don't support type: " + type);
            }
        }

        /// <summary>
        /// Returns the exact number of bytes WriteField will emit for this value and mirrors its
        /// null handling: a null value is sized as the zero value or empty container that
        /// WriteField writes for it. Fixed-width scalars ignore the value; containers and strings
        /// depend on it.
        /// </summary>
        public int GetFieldSize(Type type, object value)
        {
            int size = 0;
            SLua.LuaTable t = null;
            switch (type.Kind)
            {
                case Kind.Bool:
                case Kind.Int8:
                case Kind.Uint8:
                    return 1;
                case Kind.Int16:
                case Kind.Uint16:
                    return 2;
                case Kind.Int32:
                case Kind.Uint32:
                case Kind.Float32:
                    return 4;
                case Kind.Int:
                case Kind.Int64:
                case Kind.Uint:
                case Kind.Uint64:
                case Kind.Float64:
                    return 8;
                // A fixed array has no length prefix. Exactly Len elements are written, and a
                // missing table means every element is sized as null.
                case Kind.Array:
                    if (value != null)
                    {
                        t = (SLua.LuaTable)value;
                    }
                    // Bool and integer elements all have the same width, so the size is Len times
                    // one element; for example, Len 4 of int16 gives 8 bytes. Every other kind,
                    // floats included, is summed element by element from the 1-based t[i].
                    switch (type.Elem.Kind)
                    {
                        case Kind.Bool:
                        case Kind.Int:
                        case Kind.Int8:
                        case Kind.Int16:
                        case Kind.Int32:
                        case Kind.Int64:
                        case Kind.Uint:
                        case Kind.Uint8:
                        case Kind.Uint16:
                        case Kind.Uint32:
                        case Kind.Uint64:
                            size += type.Len * GetFieldSize(type.Elem, null);
                            break;

                        default:
                            {
                                for (int i = 1; i <= type.Len; i++)
                                {
                                    if (null == t)
                                    {
                                        size += GetFieldSize(type.Elem, null);
                                    }
                                    else
                                    {
                                        size += GetFieldSize(type.Elem, t[i]);
                                    }
                                }
                            }
                            break;
                    }
                    return size;
                // A pointer costs one presence byte, plus its pointee when non-null: a non-null
                // int32 pointer takes 5 bytes and a null one takes 1.
                case Kind.Ptr:
                    if (null == value)
                    {
                        return 1;
                    }
                    return 1 + GetFieldSize(type.Elem, value);
                case Kind.Slice:
                    // Two bytes hold the uint16 element count that WriteField writes before the
                    // elements; a null slice is just that count.
                    size = 2;
                    if (null != value)
                    {
                        switch (type.Elem.Kind)
                        {
                            case Kind.Bool:
                            case Kind.Int:
                            case Kind.Int8:
                            case Kind.Int16:
                            case Kind.Int32:
                            case Kind.Int64:
                            case Kind.Uint:
                            case Kind.Uint8:
                            case Kind.Uint16:
                            case Kind.Uint32:
                            case Kind.Uint64:
                                // Sized from length(), as the writer writes elements 1..length()
                                // and nothing else; a hole is written as a zero value.
                                size += ((SLua.LuaTable)value).length() * GetFieldSize(type.Elem, null);
                                break;

                            // Variable-width or float elements are sized one by one, so a slice of
                            // strings "a" and "bc" takes 2 + 3 + 4 = 9 bytes.
                            default:
                                {
                                    t = (SLua.LuaTable)value;
                                    for (int i = 1, count = t.length(); i <= count; i++)
                                    {
                                        size += GetFieldSize(type.Elem, t[i]);
                                    }
                                }
                                break;
                        }
                    }
                    return size;
                // A string carries a uint16 byte-count prefix and then its UTF-8 bytes, so "héllo"
                // takes 2 + 6 = 8 bytes; null is sized as the empty string.
                case Kind.String:
                    if (null == value)
                    {
                        return 2;
                    }
                    return 2 + Encoding.UTF8.GetByteCount(Convert.ToString(value));
                // A struct has no prefix. Its size is the sum of its fields, each sized as null
                // when the struct table is missing.
                case Kind.Struct:
                    if (null == value)
                    {
                        return GetFieldsSize(type.Fields, null);
                    }
                    return GetFieldsSize(type.Fields, (SLua.LuaTable)value);
                case Kind.Map:
                    // Two bytes hold the entry count, then each key and value is sized from the
                    // same table enumeration that WriteField walks.
                    size = 2;
                    if (null != value)
                    {
                        SLua.LuaTable map = (SLua.LuaTable)value;
                        foreach (var de in map)
                        {
                            size += GetFieldSize(type.Key, de.key);
                            size += GetFieldSize(type.Elem, de.value);
                        }
                    }
                    return size;
                default:
                    throw new Exception("don't support type: " + type.Kind);
            }
        }

        /// <summary>
        /// Sums field sizes in list order, looking up each value by field name. With no table,
        /// every field is sized as null, which matches WriteFields.
        /// </summary>
        public int GetFieldsSize(List<Field> fields, SLua.LuaTable t)
        {
            int size = 0;
            for (int i = 0; i < fields.Count; i++)
            {
                if (null == t)
                {
                    size += GetFieldSize(fields[i].Type, null);
                }
                else
                {
                    size += GetFieldSize(fields[i].Type, t[fields[i].Name]);
                }
            }
            return size;
        }

        /// <summary>
        /// Writes fields in list order, which is ascending Pos after DecodeStruct. Nothing
        /// separates one field from the next, so the reader must use the same layout.
        /// </summary>
        public void WriteFields(BinaryWriter writer, List<Field> fields, SLua.LuaTable t)
        {
            for (int i = 0; i < fields.Count; i++)
            {
                if (null == t)
                {
                    WriteField(writer, fields[i].Type, null);
                }
                else
                {
                    WriteField(writer, fields[i].Type, t[fields[i].Name]);
                }
            }
        }


        /// <summary>
        /// Appends one value in the layout that type describes; BinaryWriter writes multi-byte
        /// numbers little-endian. Scalars take null as zero. Non-null values go through Convert,
        /// which rounds fractional numbers and throws OverflowException when a value does not fit
        /// the target width, for example 300 as Uint8.
        /// </summary>
        public void WriteField(BinaryWriter writer, Type type, object value)
        {
            switch (type.Kind)
            {
                // Written as a single byte: 1 for true, 0 for false or null.
                case Kind.Bool:
                    if (null == value)
                    {
                        writer.Write(Convert.ToByte(0));
                    }
                    else
                    {
                        bool o = Convert.ToBoolean(value);
                        if (o)
                        {
                            writer.Write(Convert.ToByte(1));
                        }
                        else
                        {
                            writer.Write(Convert.ToByte(0));
                        }
                    }
                    break;
                case Kind.Int8:
                    if (null == value)
                    {
                        writer.Write(Convert.ToSByte(0));
                    }
                    else
                    {
                        writer.Write(Convert.ToSByte(value));
                    }
                    break;
                case Kind.Int16:
                    if (null == value)
                    {
                        writer.Write(Convert.ToInt16(0));
                    }
                    else
                    {
                        writer.Write(Convert.ToInt16(value));
                    }
                    break;
                case Kind.Int32:
                    if (null == value)
                    {
                        writer.Write(Convert.ToInt32(0));
                    }
                    else
                    {
                        writer.Write(Convert.ToInt32(value));
                    }
                    break;
                // Int shares the 8-byte Int64 encoding, matching GetFieldSize.
                case Kind.Int:
                case Kind.Int64:
                    if (null == value)
                    {
                        writer.Write(Convert.ToInt64(0));
                    }
                    else
                    {
                        writer.Write(Convert.ToInt64(value));
                    }
                    break;
                case Kind.Uint8:
                    if (null == value)
                    {
                        writer.Write(Convert.ToByte(0));
                    }
                    else
                    {
                        writer.Write(Convert.ToByte(value));
                    }
                    break;
                case Kind.Uint16:
                    if (null == value)
                    {
                        writer.Write(Convert.ToUInt16(0));
                    }
                    else
                    {
                        writer.Write(Convert.ToUInt16(value));
                    }
                    break;
                case Kind.Uint32:
                    if (null == value)
                    {
                        writer.Write(Convert.ToUInt32(0));
                    }
                    else
                    {
                        writer.Write(Convert.ToUInt32(value));
                    }
                    break;
                // Uint likewise uses the 8-byte unsigned encoding.
                case Kind.Uint:
                case Kind.Uint64:
                    if (null == value)
                    {
                        writer.Write(Convert.ToUInt64(0));
                    }
                    else
                    {
                        writer.Write(Convert.ToUInt64(value));
                    }
                    break;
                case Kind.Float32:
                    if (null == value)
                    {
                        writer.Write(Convert.ToSingle(0));
                    }
                    else
                    {
                        writer.Write(Convert.ToSingle(value));
                    }
                    break;
                case Kind.Float64:
                    if (null == value)
                    {
                        writer.Write(Convert.ToDouble(0));
                    }
                    else
                    {
                        writer.Write(Convert.ToDouble(value));
                    }
                    break;
                case Kind.Array:
                    // Exactly Len elements are written from indexes 1 to Len, and a null array
                    // produces zero values, so the byte count never depends on the table.
                    for (int i = 1; i <= type.Len; i++)
                    {
                        if (null == value)
                        {
                            WriteField(writer, type.Elem, null);
                        }
                        else
                        {
                            WriteField(writer, type.Elem, ((SLua.LuaTable)value)[i]);
                        }
                    }
                    break;
                // Writes presence byte 1 followed by the pointee, or a lone 0 for null; ReadField
                // reverses this.
                case Kind.Ptr:
                    if (null == value)
                    {
                        writer.Write(Convert.ToByte(0));
                    }
                    else
                    {
                        writer.Write(Convert.ToByte(1));
                        WriteField(writer, type.Elem, value);
                    }
                    break;
                case Kind.Slice:
                    // Writes a uint16 count, then the elements at indexes 1 to count.
                    // Convert.ToUInt16 throws above 65535 elements, which fails the whole encode.
                    if (null == value)
                    {
                        writer.Write(Convert.ToUInt16(0));
                    }
                    else
                    {
                        SLua.LuaTable t = (SLua.LuaTable)value;
                        int count = t.length();
                        writer.Write(Convert.ToUInt16(count));
                        for (int i = 1; i <= count; i++)
                        {
                            WriteField(writer, type.Elem, t[i]);
                        }
                    }
                    break;
                // The length prefix is the UTF-8 byte count, not the character count, so "héllo"
                // writes 6 and then six bytes; above 65535 bytes Convert.ToUInt16 throws.
                case Kind.String:
                    string s = string.Empty;
                    if (null != value)
                    {
                        s = Convert.ToString(value);
                    }
                    writer.Write(Convert.ToUInt16(Encoding.UTF8.GetByteCount(s)));
                    writer.Write(Encoding.UTF8.GetBytes(s));
                    break;
                // A nested struct is written inline in field order, with no header.
                case Kind.Struct:
                    if (null == value)
                    {
                        WriteFields(writer, type.Fields, null);
                    }
                    else
                    {
                        WriteFields(writer, type.Fields, (SLua.LuaTable)value);
                    }
                    break;
                case Kind.Map:
                    if (null == value)
                    {
                        writer.Write(Convert.ToUInt16(0));
                    }
                    else
                    {
                        SLua.LuaTable t = (SLua.LuaTable)value;
                        // The entries are counted in a first pass because the count must come
                        // before them on the wire. The second pass writes each key immediately
                        // followed by its value.
                        int count = 0;
                        foreach (var de in t)
                        {
                            count++;
                        }
                        writer.Write(Convert.ToUInt16(count));
                        foreach (var de in t)
                        {
                            WriteField(writer, type.Key, de.key);
                            WriteField(writer, type.Elem, de.value);
                        }
                    }
                    break;
                default:
                    throw new Exception("don't support type: " + type.Kind);
            }
        }

        /// <summary>
        /// Reads fields in list order into t under their names; the order must match the one
        /// WriteFields used on the sending side.
        /// </summary>
        public void ReadFields(BinaryReader reader, List<Field> fields, SLua.LuaTable t)
        {
            for (int i = 0; i < fields.Count; i++)
            {
                ReadField(reader, fields[i].Type, fields[i].Name, t);
            }
        }

        /// <summary>
        /// Reverses WriteField and stores the decoded value into t under a string name. Each
        /// container becomes a new Lua table bound to SLua.LuaState.main, stored under the name
        /// before it is filled.
        /// </summary>
        public void ReadField(BinaryReader reader, Type type, string name, SLua.LuaTable t)
        {
            switch (type.Kind)
            {
                case Kind.Bool:
                    byte x = reader.ReadByte();
                    // Only byte 1 decodes as true; every other byte value, not only 0, gives
                    // false.
                    if (x == 1)
                    {
                        t[name] = true;
                    }
                    else
                    {
                        t[name] = false;
                    }
                    break;
                case Kind.Int8:
                    t[name] = reader.ReadSByte();
                    break;
                case Kind.Int16:
                    t[name] = reader.ReadInt16();
                    break;
                case Kind.Int32:
                    t[name] = reader.ReadInt32();
                    break;
                case Kind.Int:
                case Kind.Int64:
                    t[name] = reader.ReadInt64();
                    break;
                case Kind.Uint8:
                    t[name] = reader.ReadByte();
                    break;
                case Kind.Uint16:
                    t[name] = reader.ReadUInt16();
                    break;
                case Kind.Uint32:
                    t[name] = reader.ReadUInt32();
                    break;
                case Kind.Uint:
                case Kind.Uint64:
                    t[name] = reader.ReadUInt64();
                    break;
                case Kind.Float32:
                    t[name] = reader.ReadSingle();
                    break;
                case Kind.Float64:
                    t[name] = reader.ReadDouble();
                    break;
                case Kind.Array:
                    SLua.LuaTable array = new SLua.LuaTable(SLua.LuaState.main);
                    t[name] = array;
                    // Elements go to indexes 1 to Len, so the result is a Lua sequence.
                    for (int i = 1; i <= type.Len; i++)
                    {
                        ReadField(reader, type.Elem, i, array);
                    }
                    break;
                case Kind.Ptr:
                    // When the presence byte is not 1, nothing is stored, so the field stays unset
                    // in t rather than holding a zero value.
                    if (reader.ReadByte() == 1)
                    {
                        ReadField(reader, type.Elem, name, t);
                    }
                    break;
                case Kind.Slice:
                    // The count is a uint16, so from 0 to 65535 elements, stored at 1-based
                    // indexes.
                    int count = reader.ReadUInt16();
                    SLua.LuaTable slice = new SLua.LuaTable(SLua.LuaState.main);
                    t[name] = slice;
                    for (int i = 1; i <= count; i++)
                    {
                        ReadField(reader, type.Elem, i, slice);
                    }
                    break;
                case Kind.String:
                    // The uint16 prefix is read first as the argument, then that many bytes are
                    // read and decoded as UTF-8.
                    t[name] = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadUInt16()));
                    break;
                case Kind.Struct:
                    SLua.LuaTable structTable = new SLua.LuaTable(SLua.LuaState.main);
                    t[name] = structTable;
                    ReadFields(reader, type.Fields, structTable);
                    break;
                case Kind.Map:
                    int mapCount = reader.ReadUInt16();
                    SLua.LuaTable table = new SLua.LuaTable(SLua.LuaState.main);
                    t[name] = table;
                    for (int i = 1; i <= mapCount; i++)
                    {
                        // Each key is first read into slot i of a scratch table, so the same
                        // ReadField logic can decode a key of any kind.
                        SLua.LuaTable tmp = new SLua.LuaTable(SLua.LuaState.main);
                        ReadField(reader, type.Key, i, tmp);
                        // String keys become names in the result table, so the value is read
                        // straight into it; for example, key "hp" with int32 value 5 gives
                        // table["hp"] = 5.
                        if (type.Key.Kind == Kind.String)
                        {
                            ReadField(reader, type.Elem, (string)tmp[i], table);
                        }
                        else
                        {
                            // Other keys are stored as they were read, so a 64-bit or
                            // fractional key keeps its range and fraction.
                            ReadField(reader, type.Elem, 0, tmp);
                            // The value was read into slot 0 of the scratch table and is copied
                            // under the decoded key, so key 7 with value "x" gives table[7] = "x".
                            table[tmp[i]] = tmp[0];
                        }
                    }
                    break;
                default:
                    throw new Exception("don't support type: " + type.Kind);
            }
        }

        /// <summary>
        /// Same decoding as the string-named overload, but the value is stored at an integer index;
        /// array and slice decoding use it for 1-based positions, and map decoding for scratch
        /// slots i and 0. Both overloads must stay in step.
        /// </summary>
        public void ReadField(BinaryReader reader, Type type, int name, SLua.LuaTable t)
        {
            switch (type.Kind)
            {
                case Kind.Bool:
                    byte x = reader.ReadByte();
                    if (x == 1)
                    {
                        t[name] = true;
                    }
                    else
                    {
                        t[name] = false;
                    }
                    break;
                case Kind.Int8:
                    t[name] =  reader.ReadSByte();
                    break;
                case Kind.Int16:
                    t[name] = reader.ReadInt16();
                    break;
                case Kind.Int32:
                    t[name] = reader.ReadInt32();
                    break;
                case Kind.Int:
                case Kind.Int64:
                    t[name] = reader.ReadInt64();
                    break;
                case Kind.Uint8:
                    t[name] = reader.ReadByte();
                    break;
                case Kind.Uint16:
                    t[name] = reader.ReadUInt16();
                    break;
                case Kind.Uint32:
                    t[name] = reader.ReadUInt32();
                    break;
                case Kind.Uint:
                case Kind.Uint64:
                    t[name] = reader.ReadUInt64();
                    break;
                case Kind.Float32:
                    t[name] = reader.ReadSingle();
                    break;
                case Kind.Float64:
                    t[name] = reader.ReadDouble();
                    break;
                case Kind.Array:
                    SLua.LuaTable array = new SLua.LuaTable(SLua.LuaState.main);
                    t[name] = array;
                    for (int i = 1; i <= type.Len; i++)
                    {
                        ReadField(reader, type.Elem, i, array);
                    }
                    break;
                case Kind.Ptr:
                    if (reader.ReadByte() == 1)
                    {
                        // A pointer element stores its pointee at the same index, or leaves that
                        // slot empty.
                        ReadField(reader, type.Elem, name, t);
                    }
                    break;
                case Kind.Slice:
                    int count = reader.ReadUInt16();
                    SLua.LuaTable slice = new SLua.LuaTable(SLua.LuaState.main);
                    t[name] = slice;
                    for (int i = 1; i <= count; i++)
                    {
                        ReadField(reader, type.Elem, i, slice);
                    }
                    break;
                case Kind.String:
                    t[name] = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadUInt16()));
                    break;
                case Kind.Struct:
                    SLua.LuaTable structTable = new SLua.LuaTable(SLua.LuaState.main);
                    t[name] = structTable;
                    ReadFields(reader, type.Fields, structTable);
                    break;
                case Kind.Map:
                    int mapCount = reader.ReadUInt16();
                    SLua.LuaTable table = new SLua.LuaTable(SLua.LuaState.main);
                    t[name] = table;
                    for (int i = 1; i <= mapCount; i++)
                    {
                        SLua.LuaTable tmp = new SLua.LuaTable(SLua.LuaState.main);
                        ReadField(reader, type.Key, i, tmp);
                        if (type.Key.Kind == Kind.String)
                        {
                            ReadField(reader, type.Elem, (string)tmp[i], table);
                        }
                        else
                        {
                            ReadField(reader, type.Elem, 0, tmp);
                            table[tmp[i]] = tmp[0];
                        }
                    }
                    break;
                default:
                    throw new Exception("don't support type: " + type.Kind);
            }
        }

        /// <summary>
        /// Builds both layout dictionaries from Lua tables whose keys are message keys and whose
        /// values are struct field tables. A key that is not a string throws InvalidCastException.
        /// Calling Init again replaces both dictionaries.
        /// </summary>
        public void Init(SLua.LuaTable protoIn, SLua.LuaTable protoOut)
        {
            _protoIn = new Dictionary<string, List<Field>>();
            foreach (var de in protoIn)
            {
                string name = (string)de.key;
                List<Field> fields = DecodeStruct((SLua.LuaTable)de.value);
                _protoIn.Add(name, fields);
            }

            _protoOut = new Dictionary<string, List<Field>>();
            foreach (var de in protoOut)
            {
                string name = (string)de.key;
                List<Field> fields = DecodeStruct((SLua.LuaTable)de.value);
                _protoOut.Add(name, fields);
            }
        }

        /// <summary>
        /// Turns a Lua table of field descriptions into a list sorted by pos. Each description has
        /// name, pos and kind entries plus any extras its kind needs; only the outer table's values
        /// are used, not its keys.
        /// </summary>
        public List<Field> DecodeStruct(SLua.LuaTable t)
        {
            List<Field> fields = new List<Field>();
            foreach (var de in t)
            {
                SLua.LuaTable fieldTable = (SLua.LuaTable)de.value;
                Field field = new Field();
                field.Name = (string)fieldTable["name"];
                field.Pos = Convert.ToInt32(fieldTable["pos"]);
                
                // DecodeType reads kind, len, elem, key and fields from the same table that holds
                // name and pos.
                field.Type = DecodeType(fieldTable);
                fields.Add(field);
            }
            //这个是for andriod的问题，机器获取newfield的顺序不固定，需要再排序下
            fields.Sort();

            return fields;
        }

        /// <summary>
        /// Builds a Type tree recursively from a description such as {kind="slice",
        /// elem={kind="int32"}}. Scalar kinds need only kind; array also needs len and elem, ptr
        /// and slice need elem, map needs key and elem, and struct needs fields.
        /// </summary>
        public Type DecodeType(SLua.LuaTable t)
        {
            Type type = new Type();
            type.Kind = GetKind((string)t["kind"]);
            switch (type.Kind)
            {
                case Kind.Array:
                    type.Len = Convert.ToInt32(t["len"]);
                    type.Elem = DecodeType((SLua.LuaTable)t["elem"]);
                    break;
                case Kind.Ptr:
                    type.Elem = DecodeType((SLua.LuaTable)t["elem"]);
                    break;
                case Kind.Slice:
                    type.Elem = DecodeType((SLua.LuaTable)t["elem"]);
                    break;
                case Kind.Struct:
                    type.Fields = DecodeStruct((SLua.LuaTable)t["fields"]);
                    break;
                case Kind.Map:
                    type.Key = DecodeType((SLua.LuaTable)t["key"]);
                    type.Elem = DecodeType((SLua.LuaTable)t["elem"]);
                    break;
            }
            return type;
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException when no layout has this key, and the
        /// same holds for GetOutFields.
        /// </summary>
        public List<Field> GetInFields(string key)
        {
            return _protoIn[key];
        }

        public List<Field> GetOutFields(string key)
        {
            return _protoOut[key];
        }

        /// <summary>
        /// Produces the full message: two header bytes parsed from a key such as "3.12", then the
        /// fields. For example, a layout with one int32 field and the string "ab" sizes to 4 + 4 =
        /// 8, giving a 10-byte buffer.
        /// </summary>
        public byte[] Encode(string key, SLua.LuaTable t)
        {
            const int headerSize = 2;
            string[] parts = key.Split(new char[] { '.' });
            // Each part must parse as a number from 0 to 255 or Convert.ToByte throws, and a key
            // without a dot throws at parts[1].
            byte major = Convert.ToByte(parts[0]);
            byte minor = Convert.ToByte(parts[1]);

            List<Field> fields = GetInFields(key);
            var size = GetFieldsSize(fields, t);
            byte[] buffer = new byte[headerSize+size];
            // This MemoryStream wraps the exact-size buffer and cannot grow: writing past its end
            // throws NotSupportedException instead of resizing.
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write(major);
                    writer.Write(minor);
                    WriteFields(writer, fields, t);
                }
            }
            // The bytes live in buffer itself, so returning it after the stream is disposed is
            // fine.
            return buffer;
        }

        /// <summary>
        /// Expects the reader to be positioned just past the two header bytes. It reads the
        /// outgoing-side layout into a new table and leaves the reader after the last field, which
        /// lets the caller check for leftover bytes.
        /// </summary>
        public SLua.LuaTable Decode(string key, BinaryReader reader)
        {
            List<Field> fields = GetOutFields(key);
            SLua.LuaTable t = new SLua.LuaTable(SLua.LuaState.main);
            ReadFields(reader, fields, t);
            return t;
        }
    }
}
