/// <summary>
/// Typed provider base; the untyped GetSource returns BuildSource's result.
/// </summary>
public abstract class SourceProvider<TImpl> : BindingProvider
{
    public abstract ValueSource<TImpl> BuildSource();

    IBindingSource BindingProvider.GetSource()
    {
        return BuildSource();
    }
}
