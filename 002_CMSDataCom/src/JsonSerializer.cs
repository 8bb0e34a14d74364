/*
 * Converts objects to and from JSON text with DataContractJsonSerializer, using UTF-8 as the
 * encoding between the string and an in-memory stream. A serializer is built for T on each call,
 * so T's data contract decides the JSON shape. Unserialize returns null when the object read is
 * not a T.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace CMS.DataCom
{
    public sealed class JsonSerializer
    {
        public string Serialize<T>(T entity)
            where T : class
        {
            var serializer = new DataContractJsonSerializer(typeof(T));

            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, entity);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public T Unserialize<T>(string content)
            where T : class
        {
            var serializer = new DataContractJsonSerializer(typeof(T));

            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(content)))
            {
                var entity = serializer.ReadObject(stream) as T;
                return entity;
            }
        }
    }
}
