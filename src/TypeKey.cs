/*
 * Identifies a binding by contract type plus an optional name, where null means the unnamed
 * binding.
 */
using System;

public struct TypeKey : IComparable<TypeKey>
{
    public readonly Type ContractType;
    public readonly string Name;

    public TypeKey(Type contractType, string name = null)
    {
        ContractType = contractType;
        Name = name;
    }

    public bool Matches(TypeKey other)
    {
        // Both parts must match; names compare by ordinal string equality, and two null names
        // count as equal.
        return ContractType == other.ContractType && Name == other.Name;
    }

    public override bool Equals(object obj)
    {
        return obj is TypeKey other && Matches(other);
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(ContractType, Name);
    }

    public override string ToString()
    {
        return Name == null ? ContractType.Name : ContractType.Name + " \"" + Name + "\"";
    }

    public int CompareTo(TypeKey other)
    {
        // Orders by the type's full name, then ordinally by name, so a null name sorts before any
        // string.
        var result = string.CompareOrdinal(ContractType.FullName, other.ContractType.FullName);
        return result != 0 ? result : string.CompareOrdinal(Name, other.Name);
    }
}
