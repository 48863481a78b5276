/*
 * Fluent contract for binding one contract type: optionally name it with Chain, then bind a fixed
 * value, a constructed type or a factory, each returning the container.
 */
using System;
using JetBrains.Annotations;

public interface IFluentBinder<in TInterface1>
{
    [CanBeNull] [MustUseReturnValue] [Inject] IFluentBinder<TInterface1> Chain(string name);
    [MustUseReturnValue] [Inject] DependencyContainer BindValue<TImpl>(TImpl instance) where TImpl : TInterface1;
    [MustUseReturnValue] [Inject] DependencyContainer BindTyped<TImpl>() where TImpl : TInterface1;
    [MustUseReturnValue] [Inject] DependencyContainer BindFactory<TImpl>(Func<TImpl> factory) where TImpl : TInterface1;
}
