using JetBrains.Annotations;

/// <summary>
/// Implemented by binding sources; Apply receives the target container.
/// </summary>
public interface IApplicable
{
    [MustUseReturnValue] [Inject] void Apply(DependencyContainer container);
}
