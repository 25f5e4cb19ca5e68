#region

using Telbetor.Applications.PAT10Update.Properties;

#endregion

namespace Telbetor.Applications.PAT10Update.Enums
{
    public static class MeterFileNames
    {
        #region Public Methods

        /// <summary>
        /// Maps each meter model to its firmware hex file name. Any unlisted value returns an empty
        /// string, so callers must treat empty as "no firmware" rather than as a file name.
        /// </summary>
        public static string GetName(MeterType meterType)
        {
            switch (meterType)
            {
                case MeterType.pat1:
                    return string.Format("firmwarePat1.hex");
                case MeterType.pat2:
                    return string.Format("firmwarePat2.hex");
                case MeterType.pat2e:
                    return string.Format("firmwarePat2e.hex");
                case MeterType.pat10:
                    return string.Format("firmwarePat10.hex");
                case MeterType.easipat2:
                    return string.Format("firmwareEasiPat2.hex");
                case MeterType.easipat10:
                    return string.Format("firmwareEasiPat10.hex");
                default:
                    return string.Empty;
            }
        }

        #endregion
    }
}
