/*
 * Guard helpers that turn failed checks into an InvalidOperationException, plus a check that logs
 * through LogRouter when a binding source is null or not ready.
 */
using System;

internal static class DiagnosticHelpers
{
    public static void RequireTrue(bool condition, string message)
    {
        if (!condition)
        {
            throw new InvalidOperationException(message);
        }
    }

    public static void RequireFalse(bool condition, string message)
    {
        RequireTrue(!condition, message);
    }

    /// <summary>
    /// The message comes from a delegate, so its text is only built when the value is null.
    /// </summary>
    public static void RequireNotNull<T>(T val, Func<string> message) where T : class
    {
        if (val == null)
        {
            throw new InvalidOperationException(message());
        }
    }

    public static void RequireNotNullFormat<T, TArg1, TArg2>(T val, string message, TArg1 arg1, TArg2 arg2) where T : class
    {
        if (val == null)
        {
            throw new InvalidOperationException(string.Format(message, arg1, arg2));
        }
    }

    /// <summary>
    /// Writes only when the source is missing or not ready, with arg filling the {0} slot of the
    /// message.
    /// </summary>
    public static void TraceFailure<TArg>(IBindingSource val, string message, TArg arg)
    {
        if (!BindingHelpers.IsResolved(val))
        {
            LogRouter.Write(string.Format(message, arg));
        }
    }
}

internal static class BindingHelpers
{
    public static bool IsResolved(IBindingSource val)
    {
        return val != null && val.IsReady;
    }
}
