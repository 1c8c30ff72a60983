/*
 * Supporting types for PowerShell execution: an exception holding the script's own stack trace, a
 * result of pipeline output plus optional error, and creation arguments.
 */
using System;

namespace Playnite;

public class PowerShellRuntimeException(string message, string stackTrace) : Exception(message)
{
    public PowerShellRuntimeException() : this(null, null)
    {
    }

    public PowerShellRuntimeException(string message) : this(message, null)
    {
    }

    public string ScriptStackTrace { get; } = stackTrace;

    public override string ToString()
    {
        // A null script trace still prints the marker line.
        return base.ToString() + "\n--- script trace ---\n" + ScriptStackTrace;
    }
}

public class PowerShellExecutionResult(object pipeResult, Exception error = null)
{
    public object Result { get; } = pipeResult;
    public Exception Error { get; } = error;
}

public class CreatePowerShellRuntimeArgs
{
    public string RuntimeName { get; set; }
}
