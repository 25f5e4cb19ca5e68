/*
 * Maps each meter type to the firmware hex file name for that model, using a fixed switch with one
 * literal per listed type.
 */
namespace Telbetor.Applications.PAT10Update.Enums
{
    public static class MeterFileNames
    {
        #region Public Methods

        public static string GetName(MeterType meterType)
        {
            switch (meterType)
            {
                case MeterType.pat1:
                    return "firmwarePat1.hex";
                case MeterType.pat2:
                    return "firmwarePat2.hex";
                case MeterType.pat2e:
                    return "firmwarePat2e.hex";
                case MeterType.pat10:
                    return "firmwarePat10.hex";
                case MeterType.easipat2:
                    return "firmwareEasiPat2.hex";
                case MeterType.easipat10:
                    return "firmwareEasiPat10.hex";
                // Any value not listed gives an empty string instead of an exception.
                default:
                    return string.Empty;
            }
        }

        #endregion
    }
}
