using System;

namespace CalroDor_Logging
{
    /// <summary>
    /// What the program's classes log through.
    /// </summary>
    public interface ILogger
    {
        void LogDebugMessage(string message);
        void LogError(string message);
        void LogException(Exception ex);
    }
}
