namespace XR3
{
    /// <summary>
    /// Receives the report: each call adds one named text.
    /// </summary>
    public interface IReportWriter
    {
        void AddEntry(string name, string text);
    }
}
