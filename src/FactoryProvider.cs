/*
 * Calls the factory on every BuildSource, wrapping each freshly made instance in a new holder.
 */
using System;

internal class FactoryProvider<TImpl> : SourceProvider<TImpl>
{
    private readonly Func<TImpl> factory;

    public FactoryProvider(Func<TImpl> factory)
    {
        this.factory = factory;
    }

    public override ValueSource<TImpl> BuildSource()
    {
        return new ValueHolder<TImpl>(factory());
    }
}
