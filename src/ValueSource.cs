/// <summary>
/// A binding source that holds a typed instance.
/// </summary>
public interface ValueSource<TImpl> : IBindingSource
{
    TImpl Instance { get; }
}
