/// <summary>
/// Builds the instance through its marked constructor on the first BuildSource call and returns
/// that same holder afterwards, so each provider yields one shared instance.
/// </summary>
internal class DeferredProvider<TImpl> : SourceProvider<TImpl>
{
    private readonly DependencyContainer container;
    private ValueHolder<TImpl> holder;
    private bool resolved;

    public DeferredProvider(DependencyContainer container)
    {
        this.container = container;
    }

    public override ValueSource<TImpl> BuildSource()
    {
        if (!resolved)
        {
            resolved = true;
            holder = new ValueHolder<TImpl>(TypeInfoCache.GetRegistry(typeof(TImpl)).ResolveAs<TImpl>(container));
        }
        return holder;
    }
}
