namespace WinAppFoundation
{
    /// <summary>
    /// Provides localized strings of an application or library.
    /// </summary>
    public interface IResHelper
    {
        /// <summary>
        /// Returns the string of the given name, formatted with the given arguments.
        /// </summary>
        /// <param name="stringName">Name of the string</param>
        /// <param name="args">Values for the placeholders</param>
        string GetString(string stringName, params object[] args);
    }
}
