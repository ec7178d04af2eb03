namespace ADAMIPC
{
    /// <summary>
    /// Output range of an ADAM channel; the values are the range codes the modules answer to
    /// "$MM8Cc".
    /// </summary>
    public enum OutputRange
    {
        Plus0_20mA = 30,
        Plus4_20mA = 31,
        PlusMinus10V = 32
    }

    /// <summary>
    /// Hands the command at the head of the queue together with the answer it received.
    /// </summary>
    public delegate void PortAnswerDelegate(string command, string answer);
}
