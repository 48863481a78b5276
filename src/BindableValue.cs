using JetBrains.Annotations;

public abstract class BindableValue<TImpl> : ValueSource<TImpl>, IBindingSource
{
    public abstract bool IsReady { get; }
    
    private bool applied;

    /// <summary>
    /// Payload is always null at this level, whatever Instance holds.
    /// </summary>
    public object Payload => null;

    public abstract TImpl Instance { get; }

    public void Apply(DependencyContainer container)
    {
        
    }
}
