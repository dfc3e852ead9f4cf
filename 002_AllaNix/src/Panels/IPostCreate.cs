namespace allanix.Panels
{
    /// <summary>
    /// A panel that finishes its set-up once MainForm.AddPanel has docked it and set its Tag.
    /// </summary>
    public interface IPostCreate
    {
        void PostInit();
    }
}
