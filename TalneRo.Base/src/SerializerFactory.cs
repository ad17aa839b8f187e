/*
 * Binary serialization helpers built on BinaryFormatter. They serialize to a MemoryStream, read an
 * object back from a stream or a byte array, and provide Copy, which round-trips an object into a
 * deep clone and writes that clone's fields into an existing target.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

namespace TalneRo.Base
{
    /// <summary>
    /// 序列化工厂 (SerializerType.BINARY)
    /// </summary>
    public static class SerializerFactory
    {
        public static MemoryStream BinarySerialize(object obj)
        {
            MemoryStream stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, obj);
            // The stream is rewound so a caller, or BinaryDeserialize, reads it from the start.
            stream.Position = 0;
            return stream;
        }

        public static object BinaryDeserialize(Type type, Stream stream)
        {
            return new BinaryFormatter().Deserialize(stream);
        }

        public static object BinaryDeserialize(Type type, byte[] data)
        {
            using (MemoryStream stream = new MemoryStream(data))
            {
                return BinaryDeserialize(type, stream);
            }
        }

        /// <summary>
        /// Deep copy of every field of source's type into target (the same type or a derived one).
        /// </summary>
        public static void Copy(object source, object target)
        {
            // Source must be serializable. The round trip gives the target its own copies of any
            // referenced objects.
            object clone = BinaryDeserialize(source.GetType(), BinarySerialize(source));
            // GetFields with DeclaredOnly leaves out inherited fields, so each base type is walked
            // in turn. Target must be source's type or derived from it, or SetValue throws.
            for (Type t = source.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(target, field.GetValue(clone));
                }
            }
        }
    }
}
