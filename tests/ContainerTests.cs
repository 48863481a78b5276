/*
 * xUnit tests that drive the container through small nested contracts and classes, each test
 * building its own container. They cover each binder kind, named and dual bindings, key equality,
 * ordering and text, scope limits, error messages and the log line for an empty binding. One test
 * swaps the global log writer and restores it in a finally block.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class ContainerTests
{
    public interface IClock { }
    public interface IGreeter { }
    public interface IA { }
    public interface IB { }

    public class Clock : IClock { }

    public class Greeter : IGreeter
    {
        /// <summary>
        /// Greeter has a parameterless constructor and an [Inject] one. The typed-binding test
        /// shows the [Inject] one is chosen, because Clock ends up set.
        /// </summary>
        public readonly IClock Clock;
        [Inject] public IA A;

        /// <summary>
        /// Used directly by the value-binding test, which builds the greeter by hand.
        /// </summary>
        public Greeter() { }
        public Greeter([Inject] IClock clock) { Clock = clock; }
    }

    public class AB : IA, IB { }

    /// <summary>
    /// No parameter carries [Inject], so this binds without error but throws when resolved.
    /// </summary>
    public class NoInjectableConstructor : IGreeter
    {
        public NoInjectableConstructor(IClock clock) { }
    }

    /// <summary>
    /// Two scope attributes let both names, test and demo, through; any other name is refused.
    /// </summary>
    [BindingScope("test")]
    [BindingScope("demo")]
    public class TestClock : IClock { }

    public class ClockValue : BindableValue<IClock>
    {
        /// <summary>
        /// Always ready and holding one fixed Instance, so the provider test can compare with Same.
        /// </summary>
        public override bool IsReady => true;
        public override IClock Instance { get; } = new Clock();
    }

    public class ClockProvider : SourceProvider<IClock>
    {
        public readonly ClockValue Value = new ClockValue();
        public override ValueSource<IClock> BuildSource() => Value;
    }

    [Fact]
    public void BindValueResolvesTheValueAndFillsItsFieldsOnce()
    {
        var greeter = new Greeter();
        var container = new DependencyContainer().Bind<IGreeter>().BindValue(greeter)
            .Bind<IA>().BindFactory(() => new AB());

        // The first resolve fills greeter.A from the IA factory.
        Assert.Same(greeter, container.Resolve<IGreeter>());
        var first = greeter.A;
        Assert.NotNull(first);
        container.Resolve<IGreeter>();
        // The factory would give a new AB on every call, so Same here shows the fields were not
        // filled a second time.
        Assert.Same(first, greeter.A);
    }

    [Fact]
    public void BindTypedBuildsOnceThroughTheLargestInjectableConstructor()
    {
        var clock = new Clock();
        var container = new DependencyContainer().Bind<IClock>().BindValue(clock)
            .Bind<IA>().BindTyped<AB>()
            .Bind<IGreeter>().BindTyped<Greeter>();

        var greeter = (Greeter)container.Resolve<IGreeter>();
        Assert.Same(clock, greeter.Clock);
        Assert.IsType<AB>(greeter.A);
        // Same on the second resolve shows the typed binding built Greeter only once.
        Assert.Same(greeter, container.Resolve<IGreeter>());
    }

    [Fact]
    public void BindFactoryCallsTheFactoryOnEveryResolve()
    {
        var calls = 0;
        var container = new DependencyContainer().Bind<IClock>().BindFactory(() => { calls++; return new Clock(); });

        // Two resolves give two distinct clocks and two factory calls.
        Assert.NotSame(container.Resolve<IClock>(), container.Resolve<IClock>());
        Assert.Equal(2, calls);
    }

    [Fact]
    public void BindProviderResolvesThroughTheCallersProvider()
    {
        var provider = new ClockProvider();
        var container = new DependencyContainer().Bind<IClock>().BindProvider<IClock>(provider);

        Assert.Same(provider.Value.Instance, container.Resolve<IClock>());
    }

    [Fact]
    public void NamedBindingsResolveByName()
    {
        Clock morning = new Clock(), evening = new Clock();
        var container = new DependencyContainer();
        container.Bind<IClock>().Chain("morning").BindValue(morning)
            .Bind<IClock>().Chain("evening").BindValue(evening);

        Assert.Same(morning, container.Resolve<IClock>("morning"));
        Assert.Same(evening, container.Resolve<IClock>("evening"));
        // Only named bindings exist, so the unnamed key has no provider.
        Assert.Throws<InvalidOperationException>(() => container.Resolve<IClock>());
    }

    [Fact]
    public void DualBindingGivesOneInstanceForBothContracts()
    {
        var container = new DependencyContainer().Bind<IA, IB>().BindTyped<AB>();

        Assert.Same(container.Resolve<IA>(), container.Resolve<IB>());
    }

    [Fact]
    public void ErrorsNameTheKeyOrType()
    {
        // The unbuildable binding is accepted here; it fails only on resolve below.
        var container = new DependencyContainer().Bind<IClock>().Chain("main").BindValue(new Clock())
            .Bind<IGreeter>().BindTyped<NoInjectableConstructor>();

        var twice = Assert.Throws<InvalidOperationException>(() => container.Bind<IClock>().Chain("main").BindValue(new Clock()));
        // A named key prints as the type name followed by the name in quotes.
        Assert.Contains("IClock \"main\"", twice.Message);
        var unbound = Assert.Throws<InvalidOperationException>(() => container.Resolve<IA>());
        Assert.Contains("IA", unbound.Message);
        var unbuildable = Assert.Throws<InvalidOperationException>(() => container.Resolve<IGreeter>());
        Assert.Contains(nameof(NoInjectableConstructor), unbuildable.Message);
    }

    [Fact]
    public void TypeKeyComparesHashesOrdersAndPrints()
    {
        var named = new TypeKey(typeof(IClock), "main");

        Assert.Equal(new TypeKey(typeof(IClock), "main"), named);
        Assert.NotEqual(new TypeKey(typeof(IClock)), named);
        Assert.Equal(new TypeKey(typeof(IClock), "main").GetHashCode(), named.GetHashCode());
        // Ordering example: IA sorts before IB, and for the same type, main sorts before other.
        Assert.True(new TypeKey(typeof(IA)).CompareTo(new TypeKey(typeof(IB))) < 0);
        Assert.True(named.CompareTo(new TypeKey(typeof(IClock), "other")) < 0);
        Assert.Equal(0, named.CompareTo(new TypeKey(typeof(IClock), "main")));
        Assert.Equal("IClock \"main\"", named.ToString());
        // With no name, the key prints as the bare type name.
        Assert.Equal("IClock", new TypeKey(typeof(IClock)).ToString());
    }

    [Fact]
    public void BindingScopeAllowsOnlyItsNames()
    {
        var container = new DependencyContainer().Bind<IClock>().Chain("test").BindTyped<TestClock>();

        Assert.IsType<TestClock>(container.Resolve<IClock>("test"));
        var refused = Assert.Throws<InvalidOperationException>(() => container.Bind<IClock>().Chain("live").BindTyped<TestClock>());
        Assert.Contains(nameof(TestClock), refused.Message);
        Assert.Contains("live", refused.Message);
    }

    [Fact]
    public void BindingWithNoValueResolvesToNullAndWritesTheKey()
    {
        var lines = new List<string>();
        // Lines go into the list for the check below; the finally block sets the writer back to
        // null.
        LogRouter.Writer = lines.Add;
        try
        {
            var container = new DependencyContainer().Bind<IClock>().Chain("empty").BindFactory<IClock>(() => null);

            // A factory returning null makes resolve give null rather than throw, and
            // Assert.Single shows exactly one line was written, holding the key.
            Assert.Null(container.Resolve<IClock>("empty"));
            Assert.Contains("IClock \"empty\"", Assert.Single(lines));
        }
        finally
        {
            LogRouter.Writer = null;
        }
    }
}
