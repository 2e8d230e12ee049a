using System;

namespace BestHTTP.Logger
{
    /// <summary>
    /// Controls which kind of messages will gets logged by the plugin.
    /// </summary>
    public enum Loglevels : byte
    {
        /// <summary>
        /// All differenet kind of messages are logged.
        /// </summary>
        All,

        /// <summary>
        /// Information, warnings, errors and exceptions will be logged to the console.
        /// </summary>
        Information,

        /// <summary>
        /// Warnings, errors and exceptions will be logged to the console.
        /// </summary>
        Warning,

        /// <summary>
        /// Only errors and exceptions will be logged to the console.
        /// </summary>
        Error,

        /// <summary>
        /// Only exceptions will be logged to the console.
        /// </summary>
        Exception,

        /// <summary>
        /// No messages are sent to the console.
        /// </summary>
        None
    }
}
