/// <summary>
/// Wraps the given instance once at construction, so every BuildSource returns the same holder and
/// value.
/// </summary>
internal class InstanceProvider<TImpl> : SourceProvider<TImpl>
{
    private readonly ValueSource<TImpl> source;

    public InstanceProvider(TImpl instance)
    {
        source = new ValueHolder<TImpl>(instance);
    }

    public override ValueSource<TImpl> BuildSource()
    {
        return source;
    }
}
