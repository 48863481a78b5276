/*
 * Keeps one provider per contract type and optional name. Bind hands out binders that end in
 * Register. Resolve asks that provider for a source, lets the source inject into it through this
 * container and returns its payload. Binding a key twice, or resolving an unknown key, throws
 * InvalidOperationException naming the key.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

/// <summary>
/// Holds the bindings, one provider per contract type and name.
/// </summary>
public class DependencyContainer
{
    private readonly Dictionary<TypeKey, BindingProvider> providers = new Dictionary<TypeKey, BindingProvider>();

    [MustUseReturnValue] [Inject]
    public FluentBinder<TInterface1> Bind<TInterface1>()
    {
        return new FluentBinder<TInterface1>(this);
    }

    [MustUseReturnValue] [Inject]
    public DualBinder<TInterface1, TInterface2> Bind<TInterface1, TInterface2>()
    {
        return new DualBinder<TInterface1, TInterface2>(this);
    }

    [MustUseReturnValue] [Inject]
    public TInterface1 Resolve<TInterface1>(string name = null)
    {
        return (TInterface1)Resolve(new TypeKey(typeof(TInterface1), name));
    }

    internal void Register(TypeKey key, BindingProvider provider)
    {
        DiagnosticHelpers.RequireFalse(providers.ContainsKey(key), "Already bound: " + key);
        providers.Add(key, provider);
    }

    internal object Resolve(TypeKey key)
    {
        providers.TryGetValue(key, out var provider);
        DiagnosticHelpers.RequireNotNullFormat(provider, "No binding for {0} among {1} bindings", key, providers.Count);
        // A source is fetched on every resolve, which is why a factory binding builds a new
        // instance each time.
        var source = provider.GetSource();
        DiagnosticHelpers.TraceFailure(source, "Binding for {0} gave no value", key);
        if (!BindingHelpers.IsResolved(source))
        {
            return null;
        }
        // Apply runs before Payload is read, so the value's [Inject] fields are filled from this
        // container first.
        source.Apply(this);
        return source.Payload;
    }
}
