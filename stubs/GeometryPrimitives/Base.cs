// Stand-in of GeometryPrimitives' Components.Base, which is not served: a primitive that writes and reads its JSON form.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Autodesk.GeometryPrimitives.Dynamo.Components
{
    public abstract class Base
    {
        protected abstract string TypeIdOf { get; }

        protected abstract void Write(JObject json);

        /// <summary>
        /// The JSON form; with typeId it starts with "$typeid", which names the primitive's type.
        /// </summary>
        public JObject ToJSON(bool typeId = true)
        {
            var json = new JObject();
            if (typeId)
                json["$typeid"] = TypeIdOf;
            Write(json);
            return json;
        }

        internal static JArray WriteAll<T>(IEnumerable<T> values) where T : Base
        {
            var array = new JArray();
            foreach (var value in values)
                array.Add(value.ToJSON(false));
            return array;
        }

        internal static List<T> ReadAll<T>(JToken token, Func<JToken, T> read)
        {
            var list = new List<T>();
            foreach (var item in token)
                list.Add(read(item));
            return list;
        }
    }
}
