/*
 * Keeps a state machine's named variables in four separate dictionaries, one each for bools,
 * floats, ints and strings, so the same name can hold a different value in each. Every getter
 * reads through TryGetValue and returns the out value, whatever the call reports, so a missing
 * name is not told apart from a stored one. Every setter writes through the indexer.
 */
using System;
using Torrotec.Framework.Collections;
using UnityEngine;

namespace Torrotec.Framework
{
    /// <summary>
    /// Named variables of a state machine; an unset name reads as the type's default.
    /// </summary>
    [Serializable]
    public class StateMachineVariables
    {
        /// <summary>
        /// Each field starts as an empty dictionary, so a new instance can be read and written
        /// before anything is stored in it.
        /// </summary>
        [SerializeField]
        private BoolDictionary bools = new BoolDictionary();
        [SerializeField]
        private FloatDictionary floats = new FloatDictionary();
        [SerializeField]
        private IntDictionary ints = new IntDictionary();
        [SerializeField]
        private StringDictionary strings = new StringDictionary();

        public bool GetBool(string name)
        {
            bool value;
            bools.TryGetValue(name, out value);
            return value;
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public float GetFloat(string name)
        {
            float value;
            floats.TryGetValue(name, out value);
            return value;
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public int GetInt(string name)
        {
            int value;
            ints.TryGetValue(name, out value);
            return value;
        }

        public void SetInt(string name, int value)
        {
            ints[name] = value;
        }

        public string GetString(string name)
        {
            string value;
            strings.TryGetValue(name, out value);
            return value;
        }

        public void SetString(string name, string value)
        {
            strings[name] = value;
        }
    }
}
