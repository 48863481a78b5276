/// <summary>
/// Gives the container a source for one binding each time the binding is resolved.
/// </summary>
public interface BindingProvider
{
    IBindingSource GetSource();
}
