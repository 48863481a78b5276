using System;
using System.Runtime.InteropServices;

/// <summary>
/// Key for a binding: a contract type plus an optional name.
/// </summary>
public struct TypeKey : IComparable<TypeKey>
{
    public readonly Type ContractType;
    public readonly string Name;

    /// <summary>
    /// [Optional] lets callers omit name, which then arrives as null.
    /// </summary>
    public TypeKey(Type contractType, [Optional] string name)
    {
        ContractType = contractType;
        Name = name;
    }

    public bool Matches(TypeKey other)
    {
        return default;
    }

    public override bool Equals(object obj)
    {
        return default;
    }

    public override int GetHashCode()
    {
        return default;
    }

    public override string ToString()
    {
        return default;
    }

    public int CompareTo(TypeKey other)
    {
        return default;
    }
}
