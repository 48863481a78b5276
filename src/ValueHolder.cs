/// <summary>
/// Holds a fixed value and counts as ready exactly when that value is not null.
/// </summary>
internal class ValueHolder<TImpl> : BindableValue<TImpl>
{
    public override bool IsReady
    {
        get
        {
            return Instance != null;
        }
    }

    public override TImpl Instance { get; }

    public ValueHolder(TImpl value)
    {
        Instance = value;
    }
}
