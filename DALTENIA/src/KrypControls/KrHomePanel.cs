namespace DALTENIA.KrypControls
{
    /// <summary>
    /// The home page of the modules.
    /// </summary>
    internal class KrHomePanel : KrBasePanel
    {
    }
}
