/*
 * Wraps an instance as a binding source; Apply fills the instance's marked fields from the
 * container at most once, and only after IsReady holds.
 */
using JetBrains.Annotations;

public abstract class BindableValue<TImpl> : ValueSource<TImpl>, IBindingSource
{
    public abstract bool IsReady { get; }
    
    private bool applied;

    public object Payload => Instance;

    public abstract TImpl Instance { get; }

    public void Apply(DependencyContainer container)
    {
        if (applied || !IsReady)
        {
            return;
        }
        applied = true;
        TypeInfoCache.GetRegistry(Instance.GetType()).Bind(Instance, container);
    }
}
