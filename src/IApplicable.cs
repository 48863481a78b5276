/// <summary>
/// Contract for objects that take the container to finish their own setup.
/// </summary>
public interface IApplicable
{
    [Inject] void Apply(DependencyContainer container);
}
