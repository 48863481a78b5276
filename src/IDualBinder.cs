/*
 * Binding contract that registers one implementation under two contract types.
 */
using JetBrains.Annotations;

public interface IDualBinder<in TInterface1, in TInterface2>
{
    [MustUseReturnValue] [Inject] DependencyContainer BindTyped<TImpl>() where TImpl : TInterface1, TInterface2;
}
