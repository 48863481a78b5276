/*
 * Reflects over a type once, caching the result per type, to find constructors whose parameters
 * all carry InjectAttribute and fields that carry it themselves. Resolve builds an instance
 * through the widest such constructor and Bind fills marked fields on an existing object, taking
 * every value from the container by unnamed type key.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using JetBrains.Annotations;

internal static class TypeInfoCache
{
    private static readonly Dictionary<Type, MemberRegistry> registries;

    static TypeInfoCache()
    {
        registries = new Dictionary<Type, MemberRegistry>();
    }

    /// <summary>
    /// Builds the registry by reflection on the first request for a type, then returns the cached
    /// one.
    /// </summary>
    public static MemberRegistry GetRegistry(Type type)
    {
        if (!registries.TryGetValue(type, out var registry))
        {
            registry = new MemberRegistry(type);
            registries.Add(type, registry);
        }
        return registry;
    }
}

internal class MemberRegistry
{
    private const BindingFlags instanceMembers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    private static readonly Type markerType;
    private readonly HashSet<TypeKey> typeKeys;
    private readonly List<ConstructorEntry> constructors;
    private readonly List<FieldEntry> fields;
    private readonly Type targetType;

    public IEnumerable<TypeKey> TypeKeys => typeKeys;

    static MemberRegistry()
    {
        markerType = typeof(InjectAttribute);
    }

    public MemberRegistry(Type targetType)
    {
        this.targetType = targetType;
        typeKeys = new HashSet<TypeKey>();
        constructors = new List<ConstructorEntry>();
        fields = new List<FieldEntry>();
        CollectConstructors();
        CollectFields();
    }

    private void CollectConstructors()
    {
        foreach (var constructor in targetType.GetConstructors(instanceMembers))
        {
            var parameters = constructor.GetParameters();
            // A constructor qualifies only if every parameter is marked; a parameterless one
            // qualifies too, since TrueForAll holds on an empty array.
            if (!Array.TrueForAll(parameters, parameter => parameter.IsDefined(markerType)))
            {
                continue;
            }
            // Parameters become unnamed keys, so constructor injection resolves the null-named
            // binding of each parameter type.
            var keys = Array.ConvertAll(parameters, parameter => new TypeKey(parameter.ParameterType));
            typeKeys.UnionWith(keys);
            constructors.Add(new ConstructorEntry(constructor, keys));
        }
        // Sorted by parameter count, largest first, so entry 0 is the widest constructor; counts
        // 1, 3, 0 end up ordered 3, 1, 0.
        constructors.Sort((a, b) => b.Parameters.Length.CompareTo(a.Parameters.Length));
    }

    private void CollectFields()
    {
        foreach (var field in targetType.GetFields(instanceMembers))
        {
            if (field.IsDefined(markerType))
            {
                var key = new TypeKey(field.FieldType);
                typeKeys.Add(key);
                fields.Add(new FieldEntry(field, key));
            }
        }
    }

    public void Bind(object target, DependencyContainer container)
    {
        foreach (var entry in fields)
        {
            // Each marked field is overwritten with whatever the container resolves for its
            // unnamed type key.
            entry.Field.SetValue(target, container.Resolve(entry.Key));
        }
    }

    [CanBeNull]
    public object Resolve(DependencyContainer container, Type type)
    {
        // Throws, naming the requested type, when no constructor had all of its parameters marked.
        DiagnosticHelpers.RequireTrue(constructors.Count > 0, "No injectable constructor on " + type);
        var entry = constructors[0];
        // Every parameter is resolved from the container before the widest constructor is invoked
        // with those values.
        return entry.Constructor.Invoke(Array.ConvertAll(entry.Parameters, key => container.Resolve(key)));
    }

    public TImpl ResolveAs<TImpl>(DependencyContainer container)
    {
        return (TImpl)Resolve(container, typeof(TImpl));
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
            return Constructor.DeclaringType.Name + "(" + string.Join(", ", Parameters) + ")";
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
