namespace AllaNix
{
    /// <summary>
    /// The connection and display that the main window has chosen; every panel reads it from its Tag.
    /// </summary>
    public interface IComminfo
    {
        string Port { get; }
        int Speed { get; set; }
        bool I2C { get; }
        int LcdWidth { get; }
        int LcdHeight { get; }
        bool TriColor { get; }
        GlkDriver.ProtocolRev Revision { get; }
    }
}
