namespace LANNOTRA
{
    public partial class CIO
    {
        /// <summary>
        /// Values of IOStruct.moduleType: 0 a slot module, -1 a remote module on the line.
        /// </summary>
        public static class ModuleType
        {
            public const short Local = 0;
            public const short RU_87 = -1;
            public const short I_8KCard = 1;
            public const short I_87KCard = 2;
        }
    }
}
