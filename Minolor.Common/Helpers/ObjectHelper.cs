/*
 * Deep-copies an object by writing it through DataContractSerializer into a memory stream and
 * reading it back as a new object graph; a null source gives null.
 */
using System.IO;
using System.Runtime.Serialization;

namespace Minolor.Common.Helpers
{
    public static class ObjectHelper
    {
        public static TClone CloneObject<TClone>(this TClone obj) where TClone : class
        {
            if (obj == null) return null;
            TClone newobj = null;

            // use Serialization
            var ds = new DataContractSerializer(typeof(TClone));

            using (var ms = new MemoryStream())
            {
                ds.WriteObject(ms, obj);
                ms.Flush();
                // Rewinding lets ReadObject start at the first byte that WriteObject wrote.
                ms.Position = 0;
                newobj = (TClone)ds.ReadObject(ms);
            }

            return newobj;
        }
    }
}
