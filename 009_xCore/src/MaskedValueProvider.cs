/*
 * Masks sensitive members when Json.NET serializes. MaskSensitiveDataResolver gives every property
 * or field marked with SensitiveDataAttribute a MaskedValueProvider instead of the default
 * provider. That provider reads the raw value by reflection and passes it to the Mask extension
 * for the member's declared type, while writes go through ReflectionExtensions.SetMemberValue.
 * Unmarked members keep the base resolver's behaviour.
 */
using Newtonsoft.Json.Serialization;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace xCore;

public class MaskSensitiveDataResolver : DefaultContractResolver
{
    protected override Newtonsoft.Json.Serialization.IValueProvider CreateMemberValueProvider(MemberInfo member)
    {
        var attribute = member.GetCustomAttribute<SensitiveDataAttribute>();
        // Only the attribute's presence is checked here; this resolver does not read its MaskType
        // or key options.
        return attribute != null ? new MaskedValueProvider(member) : base.CreateMemberValueProvider(member);
    }
}

/// <summary>
/// Reads the member's value masked; writes the value unchanged.
/// </summary>
public class MaskedValueProvider : Newtonsoft.Json.Serialization.IValueProvider
{
    private MemberInfo _targetProperty;

    public MaskedValueProvider(MemberInfo targetProperty)
    {
        _targetProperty = targetProperty;
    }

    [IndexerName("MemberValue")]
    private object this[object target]
    {
        get
        {
            // Any member that is not a PropertyInfo is cast to FieldInfo, so any other member kind
            // throws InvalidCastException.
            object value = _targetProperty is PropertyInfo property
                ? property.GetValue(target)
                : ((FieldInfo)_targetProperty).GetValue(target);

            return this.MemberType.Mask(value);
        }
    }

    private Type MemberType => _targetProperty is PropertyInfo property ? property.PropertyType : ((FieldInfo)_targetProperty).FieldType;

    public object GetValue(object target) => this[target];

    public void SetValue(object target, object value)
    {
        ReflectionExtensions.SetMemberValue(_targetProperty, target, value);
    }
}

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public sealed class SensitiveDataAttribute : Attribute
{
    private string _MaskType;
    /// <summary>
    /// By default dictionary keys are left unmasked and the key mask type is "Raw", until a setter
    /// changes them.
    /// </summary>
    private bool _MaskDictionaryKeys = false;
    private string _MaskKeyType = "Raw";

    public string MaskType
    {
        set => _MaskType = value;
    }

    public bool MaskDictionaryKeys
    {
        set => _MaskDictionaryKeys = value;
    }

    public string MaskKeyType
    {
        set => _MaskKeyType = value;
    }

    private static Type _CachedType;

    public static Type CachedType
    {
        // Assigned on the first read and returned from the static field after that.
        get => _CachedType ?? (_CachedType = typeof(SensitiveDataAttribute));
    }

    public SensitiveDataAttribute()
    {
    }

    public SensitiveDataAttribute(string maskType)
    {
        _MaskType = maskType;
    }
}
