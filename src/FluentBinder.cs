using System;
using JetBrains.Annotations;

public class FluentBinder<TInterface1> : IFluentBinder<TInterface1>
{
    private readonly DependencyContainer container;
    /// <summary>
    /// Mutable, unlike container, so the name can change after construction.
    /// </summary>
    private string name;

    [MustUseReturnValue] [Inject]
    public IFluentBinder<TInterface1> Chain(string name)
    {
        return default;
    }

    /// <summary>
    ///     instance
    /// </summary>
    [MustUseReturnValue] [Inject]
    public DependencyContainer BindValue<TImpl>(TImpl instance) where TImpl : TInterface1
    {
        return default;
    }

    [MustUseReturnValue] [Inject]
    public DependencyContainer BindTyped<TImpl>() where TImpl : TInterface1
    {
        return default;
    }

    [MustUseReturnValue] [Inject]
    public DependencyContainer BindFactory<TImpl>(System.Func<TImpl> factory) where TImpl : TInterface1
    {
        return default;
    }

    /// <summary>
    /// Not declared on IFluentBinder, so callers need the concrete type to reach it.
    /// </summary>
    [MustUseReturnValue] [Inject]
    public DependencyContainer BindProvider<TImpl>(BindingProvider provider) where TImpl : TInterface1
    {
        return default;
    }

    /// <summary>
    /// Private, and generic over TImpl with the same constraint as the bind methods.
    /// </summary>
    private void ValidateProvider<TImpl>(BindingProvider provider) where TImpl : TInterface1
    {
    }
}
