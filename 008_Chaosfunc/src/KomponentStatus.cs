namespace Chaosfunc
{
    /// <summary>
    /// Values of the registry's KomponentStatus field; any other value counts as scrapped.
    /// </summary>
    internal static class KomponentStatus
    {
        internal const int IDrift = 1;
        internal const int Planerad = 2;
    }
}
