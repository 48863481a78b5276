/*
 * Applicable source exposing its value untyped and whether it is ready.
 */
using JetBrains.Annotations;

public interface IBindingSource : IApplicable
{
    object Payload { get; }
    bool IsReady { get; }
}
