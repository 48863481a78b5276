/*
 * Routes diagnostic lines to a settable writer; while no writer is set, lines are dropped.
 */
using System;

public static class LogRouter
{
    private static Action<string> writer;

    public static Action<string> Writer
    {
        set
        {
            writer = value;
        }
    }

    internal static void Write(string line)
    {
        writer?.Invoke(line);
    }
}
