/*
 * Fluent registration for one contract type: Chain sets an optional name, then a Bind method picks
 * how instances are supplied and registers that provider under the contract and name, returning
 * the container for further calls. Each Bind method checks the implementation's scopes before
 * registering.
 */
using System;
using JetBrains.Annotations;

public class FluentBinder<TInterface1> : IFluentBinder<TInterface1>
{
    private readonly DependencyContainer container;
    private string name;

    public FluentBinder(DependencyContainer container)
    {
        this.container = container;
    }

    [MustUseReturnValue] [Inject]
    public IFluentBinder<TInterface1> Chain(string name)
    {
        // The name stays on this binder and applies to every later Bind call; without Chain it is
        // null, which is the unnamed key.
        this.name = name;
        return this;
    }

    /// <summary>
    /// Binds the contract to this one instance, given on every resolve.
    /// </summary>
    [MustUseReturnValue] [Inject]
    public DependencyContainer BindValue<TImpl>(TImpl instance) where TImpl : TInterface1
    {
        ValidateProvider<TImpl>(new InstanceProvider<TImpl>(instance));
        return container;
    }

    [MustUseReturnValue] [Inject]
    public DependencyContainer BindTyped<TImpl>() where TImpl : TInterface1
    {
        // Construction waits until the first resolve, and that one instance is then shared.
        ValidateProvider<TImpl>(new DeferredProvider<TImpl>(container));
        return container;
    }

    [MustUseReturnValue] [Inject]
    public DependencyContainer BindFactory<TImpl>(Func<TImpl> factory) where TImpl : TInterface1
    {
        ValidateProvider<TImpl>(new FactoryProvider<TImpl>(factory));
        return container;
    }

    [MustUseReturnValue] [Inject]
    public DependencyContainer BindProvider<TImpl>(BindingProvider provider) where TImpl : TInterface1
    {
        // Checked only here because the other Bind methods create their own provider.
        DiagnosticHelpers.RequireNotNull(provider, () => "No provider given for " + typeof(TImpl));
        ValidateProvider<TImpl>(provider);
        return container;
    }

    private void ValidateProvider<TImpl>(BindingProvider provider) where TImpl : TInterface1
    {
        BindingScopeAttribute.RequireScope(typeof(TImpl), name);
        container.Register(new TypeKey(typeof(TInterface1), name), provider);
    }
}
