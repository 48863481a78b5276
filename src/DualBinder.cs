using JetBrains.Annotations;

/// <summary>
/// Binds one implementation to two contracts; TImpl must implement both.
/// </summary>
public class DualBinder<TInterface1, TInterface2> : IDualBinder<TInterface1, TInterface2>
{
    private readonly DependencyContainer container;
    private string name;

    [MustUseReturnValue] [Inject]
    public DependencyContainer BindTyped<TImpl>() where TImpl : TInterface1, TInterface2
    {
        return default;
    }

    private void ValidateProvider<TImpl>(BindingProvider provider) where TImpl : TInterface1, TInterface2
    {
    }
}
