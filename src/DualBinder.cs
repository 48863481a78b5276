/*
 * Binds one implementation type under two contract types at once, sharing a single deferred
 * provider so that both contracts resolve to the same constructed instance.
 */
using JetBrains.Annotations;

public class DualBinder<TInterface1, TInterface2> : IDualBinder<TInterface1, TInterface2>
{
    private readonly DependencyContainer container;
    private string name;

    public DualBinder(DependencyContainer container)
    {
        this.container = container;
    }

    [MustUseReturnValue] [Inject]
    public DependencyContainer BindTyped<TImpl>() where TImpl : TInterface1, TInterface2
    {
        ValidateProvider<TImpl>(new DeferredProvider<TImpl>(container));
        return container;
    }

    private void ValidateProvider<TImpl>(BindingProvider provider) where TImpl : TInterface1, TInterface2
    {
        // The scope check runs before either key is registered, so a refused type leaves the
        // container unchanged.
        BindingScopeAttribute.RequireScope(typeof(TImpl), name);
        container.Register(new TypeKey(typeof(TInterface1), name), provider);
        container.Register(new TypeKey(typeof(TInterface2), name), provider);
    }
}
