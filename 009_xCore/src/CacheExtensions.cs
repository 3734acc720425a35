/*
 * Sets a public field or property on an ITypeCache object by member name through reflection, and
 * does nothing when the name doesn't match. Each method keeps its own static map from runtime type
 * to a name-to-member dictionary. The map is created on the first call and filled once per type,
 * so later calls on that type skip the GetFields or GetProperties scan.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Concurrent;

namespace xCore
{
    public static class CacheExtensions
    {
        private static ConcurrentDictionary<Type, System.Collections.Generic.Dictionary<string, FieldInfo>> _CachedFieldInfo;
        private static ConcurrentDictionary<Type, System.Collections.Generic.Dictionary<string, PropertyInfo>> _CachedPropertyInfo;

        public static void TrySetFieldValue(ITypeCache instance, string name, object value)
        {
            var vType = instance.GetType();
            if (_CachedFieldInfo is null)
                _CachedFieldInfo = new ConcurrentDictionary<Type, System.Collections.Generic.Dictionary<string, FieldInfo>>();

            // The check and the add aren't atomic, so two threads may both build the map;
            // AddOrUpdate then keeps the last one, whose content is the same.
            if (!_CachedFieldInfo.ContainsKey(vType))
            {
                // GetFields with no flags lists only public fields, so private or protected fields
                // can never be set here.
                var vNames = vType.GetFields().Select(p => p.Name).ToList();
                var vNewDictionary = new System.Collections.Generic.Dictionary<string, FieldInfo>();
                foreach (var vName in vNames)
                    vNewDictionary.Add(vName, vType.GetField(vName));
                _CachedFieldInfo.AddOrUpdate(vType, vNewDictionary, (key, oldValue) => vNewDictionary);
            }

            _CachedFieldInfo.TryGetValue(vType, out var vDictionary);
            // The lookup is case-sensitive, and an unknown name leaves vFieldInfo null so nothing
            // is set or thrown.
            vDictionary.TryGetValue(name, out var vFieldInfo);
            if (vFieldInfo is object)
                vFieldInfo.SetValue(instance, value);
        }

        public static void TrySetPropertyValue(ITypeCache instance, string name, object value)
        {
            var vType = instance.GetType();
            if (_CachedPropertyInfo is null)
                _CachedPropertyInfo = new ConcurrentDictionary<Type, System.Collections.Generic.Dictionary<string, PropertyInfo>>();

            if (!_CachedPropertyInfo.ContainsKey(vType))
            {
                var vNames = vType.GetProperties().Select(p => p.Name).ToList();
                var vNewDictionary = new System.Collections.Generic.Dictionary<string, PropertyInfo>();
                foreach (var vName in vNames)
                    vNewDictionary.Add(vName, vType.GetProperty(vName));
                _CachedPropertyInfo.AddOrUpdate(vType, vNewDictionary, (key, oldValue) => vNewDictionary);
            }

            _CachedPropertyInfo.TryGetValue(vType, out var vDictionary);
            vDictionary.TryGetValue(name, out var vPropertyInfo);
            if (vPropertyInfo is object)
                vPropertyInfo.SetValue(instance, value, null);
        }
    }
}
