using System;
using System.Collections.Generic;
using System.Reflection;
using JetBrains.Annotations;

/// <summary>
/// Registries sit in one static dictionary shared by every caller.
/// </summary>
internal static class TypeInfoCache
{
    private static readonly Dictionary<Type, MemberRegistry> registries;

    public static MemberRegistry GetRegistry(Type type)
    {
        return default;
    }
}

/// <summary>
/// Reflection data for one target type: its injectable constructors and fields, with the keys they
/// need.
/// </summary>
internal class MemberRegistry
{
    private static readonly Type markerType;
    /// <summary>
    /// A set, so a key needed by several members is listed once.
    /// </summary>
    private readonly HashSet<TypeKey> typeKeys;
    private readonly List<ConstructorEntry> constructors;
    private readonly List<FieldEntry> fields;
    private readonly Type targetType;

    /// <summary>
    /// Read-only view: callers can enumerate keys but get no Add.
    /// </summary>
    public IEnumerable<TypeKey> TypeKeys => typeKeys;

    private void CollectConstructors()
    {
    }

    private void CollectFields()
    {
    }

    public void Bind(object target, DependencyContainer container)
    {
    }

    /// <summary>
    /// May return null.
    /// </summary>
    [CanBeNull]
    public object Resolve(DependencyContainer container, Type type)
    {
        return default;
    }

    public TImpl ResolveAs<TImpl>(DependencyContainer container)
    {
        return default;
    }

    internal struct ConstructorEntry
    {
        public readonly ConstructorInfo Constructor;
        public readonly TypeKey[] Parameters;

        public ConstructorEntry(ConstructorInfo constructor, TypeKey[] parameters)
        {
            Constructor = constructor;
            Parameters = parameters;
        }

        public override string ToString()
        {
            return default;
        }
    }

    internal struct FieldEntry
    {
        public readonly FieldInfo Field;
        public readonly TypeKey Key;

        public FieldEntry(FieldInfo field, TypeKey key)
        {
            Field = field;
            Key = key;
        }
    }
}
