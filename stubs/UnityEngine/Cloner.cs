// Stand-in for the Unity engine's Instantiate: clones a GameObject with its children and
// components, copying serialized fields; references into the original point into the clone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation, Transform parent) where T : Object
        {
            Component component = original as Component;
            GameObject source = component != null ? component.gameObject : original as GameObject;
            if (source == null)
            {
                // Unity's Instantiate also copies other Object types, such as ScriptableObjects.
                // This stub accepts only GameObjects and components and throws for anything else.
                throw new ArgumentException("Only GameObjects and components can be instantiated here.");
            }
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject clone = CloneStructure(source, map);
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
            {
                Component from = pair.Key as Component;
                if (from != null)
                {
                    CopyFields(from, pair.Value, map);
                }
            }
            clone.sceneState = parent == null ? Engine.SceneForNewObjects() : parent.root.gameObject.sceneState;
            if (parent != null)
            {
                clone.transform.SetParent(parent);
            }
            if (position.HasValue)
            {
                clone.transform.position = position.Value;
                clone.transform.rotation = rotation.Value;
            }
            if (clone.isLive)
            {
                Engine.Awaken(clone);
            }
            return (T)map[original];
        }

        private static GameObject CloneStructure(GameObject source, Dictionary<object, object> map)
        {
            GameObject clone = Engine.BuildAsset(() => new GameObject(source.name));
            clone.tag = source.tag;
            clone.SetActive(source.activeSelf);
            map[source] = clone;
            map[source.transform] = clone.transform;
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localRotation = source.transform.localRotation;
            clone.transform.localScale = source.transform.localScale;
            foreach (Component component in source.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.gameObject = clone;
                clone.components.Add(copy);
                map[component] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childClone = CloneStructure(child.gameObject, map);
                childClone.transform.parent = clone.transform;
            }
            return clone;
        }

        /// <summary>
        /// Copies the fields the engine serializes: public ones and [SerializeField] ones.
        /// </summary>
        private static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type type = from.GetType(); type != null && type != typeof(Component) && type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsSerialized(field))
                    {
                        field.SetValue(to, CopyValue(field.GetValue(from), map));
                    }
                }
            }
        }

        private static bool IsSerialized(FieldInfo field)
        {
            if (field.IsDefined(typeof(NonSerializedAttribute), false) || field.IsInitOnly || typeof(Delegate).IsAssignableFrom(field.FieldType))
            {
                return false;
            }
            return field.IsPublic || field.IsDefined(typeof(SerializeField), false);
        }

        private static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
            {
                return value;
            }
            object mapped;
            if (map.TryGetValue(value, out mapped))
            {
                return mapped;
            }
            if (value is Object)
            {
                return value;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array arrayCopy = (Array)array.Clone();
                for (int i = 0; i < arrayCopy.Length; i++)
                {
                    arrayCopy.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return arrayCopy;
            }
            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(CopyValue(item, map));
                }
                return copy;
            }
            // In this stub, a reference to a class without [Serializable] is shared by the
            // original and the clone. Unity does not serialize such a field, so in Unity the clone
            // keeps the value its own initializer gives.
            if (value.GetType().IsValueType || !value.GetType().IsDefined(typeof(SerializableAttribute), false))
            {
                return value;
            }
            object instance = Activator.CreateInstance(value.GetType(), true);
            CopyFields(value, instance, map);
            return instance;
        }
    }
}
