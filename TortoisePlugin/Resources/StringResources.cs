namespace TortoisePlugin.Resources
{
    /// <summary>
    /// Texts shown by the Tortoise settings control.
    /// </summary>
    public static class StringResources
    {
        public static readonly string tooltipTortoise = "The Tortoise client that uses this plug-in";
    }
}
