using System;
using System.Collections.Generic;

namespace Torrotec.Framework.Collections
{
    /// <summary>
    /// Generic dictionary marked Serializable, the base of the typed dictionaries.
    /// </summary>
    [Serializable]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}
