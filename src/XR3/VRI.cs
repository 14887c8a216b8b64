namespace XR3
{
    /// <summary>
    /// Receives the report: each call adds one named text.
    /// </summary>
    public interface VRI
    {
        void Sc9(string name, string text);
    }
}
