/*
 * Wires up a small container and prints what it resolves. Value, factory, typed and provider
 * bindings each feed one resolve, and a last bind shows a scope refusal. Each binder call returns
 * the container, so the bindings chain.
 */
using System;

// Diagnostic lines from the container, such as the one for a binding that yields no value, go
// through this writer.
LogRouter.Writer = line => Console.WriteLine("log: " + line);

// Two IClock bindings can coexist because the key holds the name: one is unnamed and one is named
// fixed.
var container = new DependencyContainer()
    .Bind<IClock>().BindValue<IClock>(new SystemClock())
    .Bind<IClock>().Chain("fixed").BindFactory<IClock>(() => new FixedClock())
    .Bind<IGreeter>().BindTyped<Greeter>()
    .Bind<IReader, IWriter>().BindTyped<Store>()
    .Bind<IStore>().BindProvider<IStore>(new StoreProvider());

// Greeter is built through its [Inject] constructor with the unnamed SystemClock, and its Reader
// field gets the Store from the dual binding.
Console.WriteLine("greeter: " + container.Resolve<IGreeter>().Greet());
Console.WriteLine("fixed clock: " + container.Resolve<IClock>("fixed").Now);
Console.WriteLine("reader and writer are one store: " + ReferenceEquals(container.Resolve<IReader>(), container.Resolve<IWriter>()));
Console.WriteLine("provider gave: " + (container.Resolve<IStore>() ?? (object)"null"));
try
{
    // FixedClock's scope allows only the name fixed, so binding it under live throws.
    container.Bind<IClock>().Chain("live").BindTyped<FixedClock>();
}
catch (InvalidOperationException e)
{
    Console.WriteLine("refused: " + e.Message);
}

public interface IClock { DateTime Now { get; } }
public interface IGreeter { string Greet(); }
public interface IReader { }
public interface IWriter { }
public interface IStore { }

public class SystemClock : IClock { public DateTime Now => DateTime.Now; }

[BindingScope("fixed")]
public class FixedClock : IClock { public DateTime Now => new DateTime(2026, 1, 1); }

public class Store : IReader, IWriter { }

public class Greeter : IGreeter
{
    private readonly IClock clock;
    [Inject] public IReader Reader;

    public Greeter([Inject] IClock clock) { this.clock = clock; }

    public string Greet() => "hello at " + clock.Now.ToString("HH:mm") + ", reading from " + Reader.GetType().Name;
}

// A provider of the caller's own: this one has no value to give, so the binding resolves to null.
public class StoreProvider : SourceProvider<IStore>
{
    public override ValueSource<IStore> BuildSource() => null;
}
