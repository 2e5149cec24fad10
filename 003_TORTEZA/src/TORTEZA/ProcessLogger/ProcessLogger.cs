namespace TORTEZA.ProcessLogger
{
    /// <summary>
    /// Holds the namespace that CommonMessageLiterals imports; nothing in it is called.
    /// </summary>
    static class ProcessLog
    {
    }
}
