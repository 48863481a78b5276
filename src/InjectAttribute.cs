using System;

/// <summary>
/// Marks what the container fills: constructor parameters and fields, and the binders' methods.
/// </summary>
[AttributeUsage(AttributeTargets.Method | AttributeTargets.Field | AttributeTargets.Parameter)]
public class InjectAttribute : Attribute
{
}
