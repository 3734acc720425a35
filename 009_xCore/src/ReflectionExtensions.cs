/*
 * Writes a value into a field or property found by reflection, preferring a property's backing
 * field over its setter.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace xCore
{
    public static class ReflectionExtensions
    {
        public static void SetMemberValue(MemberInfo member, object originalObject, object value)
        {
            // A null member returns without doing anything.
            if (member != null)
            {
                // A readonly field skips this branch and, since it is not a property, reaches the
                // InvalidDataException below.
                if (member.MemberType == MemberTypes.Field)
                {
                    FieldInfo info = (FieldInfo)member;
                    if (!info.IsInitOnly)
                    {
                        info.SetValue(originalObject, value);
                        return;
                    }
                }

                if (member.MemberType == MemberTypes.Property)
                {
                    PropertyInfo info = (PropertyInfo)member;
                    IEnumerable<FieldInfo> fields = info.DeclaringType.GetFields(BindingFlags.FlattenHierarchy | BindingFlags.Instance | BindingFlags.NonPublic);
                    // Looks among the declaring type's non-public instance fields for a name
                    // containing "<Name>" or equal to "_Name". For the Url property of
                    // GenericHttpRequest this finds _Url, so the value lands directly in the field
                    // and the property's setter code is not run.
                    FieldInfo value_field = fields.Where(v => v.Name.Contains($"<{info.Name}>") || v.Name == $"_{info.Name}").FirstOrDefault();
                    if (value_field != null)
                    {
                        value_field.SetValue(originalObject, value);
                        return;
                    }
                    else if (originalObject?.GetType().Name == "RuntimeType")
                    {
                        info.SetValue(null, value);
                        return;
                    }
                    else
                    {
                        info.SetValue(originalObject, value);
                        return;
                    }
                }

                throw new InvalidDataException("Value is not a valid member field or property");
            }
        }
    }
}
