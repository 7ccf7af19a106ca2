/*
 * Concrete string-keyed subclasses of SerializableDictionary give Unity's serializer non-generic
 * types to store for int, float, bool and string values.
 */
using System;

namespace Torrotec.Framework.Collections
{
    [Serializable]
    public class IntDictionary : SerializableDictionary<string, int>
    {
    }

    [Serializable]
    public class FloatDictionary : SerializableDictionary<string, float>
    {
    }

    [Serializable]
    public class BoolDictionary : SerializableDictionary<string, bool>
    {        
    }

    [Serializable]
    public class StringDictionary : SerializableDictionary<string, string>
    {
    }
}
