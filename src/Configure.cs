/*
 * Holds build-time switches and version records, grouped by area into nested static classes
 * (version, DFU, debugging and GUI visibility). Chip version and name queries are late-bound.
 * Other code registers delegates through the TargetChip Set methods. Each Get method then calls
 * the registered delegate, or returns a fallback when nothing is registered: -1 for versions and
 * an empty string for the chip name. The delegates sit in plain static fields, so the last Set
 * call wins, and a getter uses whatever is registered when it is called.
 */
using System;
using System.Threading.Tasks;

namespace Fennovel.BP
{
    public static class Configure
    {
        /// <summary>
        /// Because these are const, their values are copied into every assembly that references
        /// them, so changing one means rebuilding those assemblies.
        /// </summary>
        public const bool GaugeVersion = true;
        public const bool MultiThread = true;
        public const int MaxChannel = 4;
        public const bool CustomerRelease_002 = true;
        public const bool Monitor_002 = true;

        /// <summary>
        /// Mutable record of a name, numeric ID and timestamp. The fields are public and writable,
        /// so the readonly references below still allow them to be changed.
        /// </summary>
        public class VersionSturct
        {
            public string Name;
            public double ID;
            public DateTime DT;

            public VersionSturct(string Name, double ID, DateTime DT)
            {
                this.Name = Name;
                this.ID = ID;
                this.DT = DT;
            }
        }

        public static class Version
        {
            public static readonly VersionSturct Software = new VersionSturct("SmartBattery", 2d, new DateTime(2017, 1, 8));

            public static class TargetChip
            {
                /// <summary>
                /// Each stays null until its Set method runs. The getters test for null instead of
                /// throwing.
                /// </summary>
                private static Func<Task<int>> _hWVersion;
                private static Func<Task<int>> _sWVersion;
                private static Func<Task<int>> _sWVersion2;
                private static Func<string> _chipName;

                public static void SetChipName(Func<string> func)
                {
                    _chipName = func;
                }

                public static string GetChipName()
                {
                    if (_chipName == null) return "";
                    return _chipName();
                }

                public static void SetHWVersion(Func<Task<int>> func)
                {
                    _hWVersion = func;
                }

                public static async Task<int> GetHWVersion()
                {
                    // With no delegate registered, the method returns -1 at once and awaits
                    // nothing. Otherwise any exception from the registered task reaches the caller
                    // through the await.
                    if (_hWVersion == null) return -1;
                    return await _hWVersion();
                }

                public static void SetSWVersion(Func<Task<int>> func)
                {
                    _sWVersion = func;
                }

                public static async Task<int> GetSWVersion()
                {
                    if (_sWVersion == null) return -1;
                    return await _sWVersion();
                }

                public static void SetSWVersion2(Func<Task<int>> func)
                {
                    _sWVersion2 = func;
                }

                public static async Task<int> GetSWVersion2()
                {
                    if (_sWVersion2 == null) return -1;
                    return await _sWVersion2();
                }
            }

            public static class MTools
            {
                public static readonly VersionSturct Hardware = new VersionSturct("MTools Hardware", 2d, new DateTime(2016, 3, 19));
                public static readonly VersionSturct Factory = new VersionSturct("MTools Factory", 1d, new DateTime(2017, 1, 6));
                public static readonly VersionSturct AFIRewrite = new VersionSturct("MTools AFI Rewrite", 1d, new DateTime(2017, 1, 8));
            }
        }

        public static class DFU
        {
            public const bool Enabled = false;
            public const bool SmartPlatform_DFUSeal = true;
        }

        public static class Debug
        {
            public const bool USB_HID = false;
        }

        public static class GUI_FWUpdate
        {
            public const bool FWDecodeVisible = false;
        }

        public static class GUI_MTools
        {
            public const bool DFUSelectVisible = true;
        }
    }
}
