using System;
using System.Linq;
using System.Reflection;
using JetBrains.Annotations;

/// <summary>
/// AllowMultiple lets one class carry several scope names.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class BindingScopeAttribute : Attribute
{
    internal readonly string scopeName;

    public BindingScopeAttribute(string scopeName)
    {
        this.scopeName = scopeName;
    }

    /// <summary>
    /// A type with scopes may be bound only under one of their names; one with none under any name.
    /// </summary>
    internal static void RequireScope(Type type, string name)
    {
        var scopes = type.GetCustomAttributes<BindingScopeAttribute>().ToList();
        DiagnosticHelpers.RequireTrue(scopes.Count == 0 || scopes.Exists(scope => scope.scopeName == name),
            type + " may not be bound under the name \"" + name + "\"");
    }
}
