using System;
using JetBrains.Annotations;

/// <summary>
/// AllowMultiple lets one class carry several scope names.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class BindingScopeAttribute : Attribute
{
    internal readonly string scopeName;
}
