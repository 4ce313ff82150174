namespace LANNOTRA
{
    public static partial class Var
    {
        /// <summary>
        /// Range names of the 7017RM (20/24 V) by type code, as its window lists codes 08h-0Ch:
        /// 08h is 4 ~ 20 mA and 09h 1 ~ 5 V on CH0~CH3; the others are those of the common table.
        /// </summary>
        public static string[] gRMSRangeCode
        {
            get
            {
                string[] names = (string[])gsRangeCode.Clone();
                names[0x08] = "+4 ~ +20 mA (CH0~CH3)";
                names[0x09] = "+1 ~ +5 V (CH0~CH3)";
                return names;
            }
        }
    }
}
