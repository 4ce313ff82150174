namespace LANNOTRA
{
    /// <summary>
    /// Which settings the digital I/O window's Set button has ConfigCtrl.UpdateModuleConfig
    /// write: all those of the configuration boxes. Its value is passed as that function's
    /// typeCode, where 0 keeps the module's type code (a DI/DO module has no type code to choose).
    /// </summary>
    public enum paraSel : byte
    {
        all = 0
    }
}
