/*
 * Maps each channel to a driver name, bus-mode name, ushort PID and sub-channel, keeps these in a
 * static list indexed by channel, and persists each entry as one string in the app config. Create
 * turns a HUBType and MODBUS pair into one of five known combinations. SetChannelInfo checks the
 * names, hands the channel to USB.SetUSB, stores it in listChannel and writes it with
 * SetConfigValue. Initial builds listChannel and restores channel 0 through GetConfigValue, which
 * parses the stored string back. Initial must run before SetChannelInfo, because SetChannelInfo
 * reads listChannel.Count without a null check.
 */
using Fennovel.BP.USBCOM.Modbus;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Fennovel.BP.USBCOM
{
    /// <summary>
    /// 單個 Channel 的通訊參數，名稱、KEY的資訊
    /// </summary>
    class USB_Configuration
    {
        /// <summary>
        /// 紀錄channel資訊的config名稱
        /// </summary>
        const string ConfigName_Channel = "USB_ChannelConfig";

        /// <summary>
        /// Channel 編號
        /// </summary>
        public readonly int Channel;
        /// <summary>
        /// String config中對應的Driver名稱
        /// </summary>
        public readonly string driver_Name;
        /// <summary>
        /// String config中對應的MODBUS名稱
        /// </summary>
        public readonly string modbus_Name;
        /// <summary>
        /// KEY的PID or VID
        /// </summary>
        public readonly ushort PID;
        /// <summary>
        /// MT channel用
        /// </summary>
        public readonly int SubChannel;

        /// <summary>
        /// Private, so outside callers must go through Create, which only allows the five listed
        /// combinations; Initial uses this constructor directly for its UART fallback.
        /// </summary>
        private USB_Configuration(int Channel, string driver_Name, string modbus_Name, ushort PID,int SubChannel)
        {
            this.Channel = Channel;
            this.driver_Name = driver_Name;
            this.modbus_Name = modbus_Name;
            this.PID = PID;
            this.SubChannel = SubChannel;
        }
        /// <summary>
        /// 由Driver&modbus名稱,建立一個 config，設定對應的channel值
        /// 並且建立對應的KEY
        /// </summary>
        public static USB_Configuration Create(int Channel, HUBType hubType, int SubChannel, ushort PID, MODBUS modbus)
        {
            // Packs both enums into one int: the MODBUS value times 65536 plus the HUBType value.
            // For example, enum_ST_TWI is 131073 = 2*65536 + 1, so it matches when the MODBUS
            // value is 2 and the HUBType value is 1.
            int key = (int)modbus * 65536 + (int)hubType;
            switch (key)
            {
                // Smart Tools entries always store sub-channel 1 whatever the caller passes.
                // MassTools and UART entries below keep the caller's value.
                case enum_ST_TWI: return new USB_Configuration(Channel, strDriver_ST, strModbus_TWI, PID,1);
                case enum_ST_HDQ: return new USB_Configuration(Channel, strDriver_ST, strModbus_SWI, PID,1);
                case enum_MT_TWI: return new USB_Configuration(Channel, strDriver_MT, strModbus_TWI, PID, SubChannel);
                case enum_MT_HDQ: return new USB_Configuration(Channel, strDriver_MT, strModbus_SWI, PID, SubChannel);
                // The UART case needs both the UART hub value and the UART mode (196611 = 3*65536
                // + 3).
                case enum_UART: return new USB_Configuration(Channel, strDriver_UART, strModbus_UART, PID, SubChannel);
                // Any other hub/mode pairing, such as SmartTools with UARTMODE, yields null, and
                // callers test for that.
                default: return null;
            }
        }

        /// <summary>
        /// 將config中的資料轉文字，寫入app組態
        /// </summary>
        static void SetConfigValue(int index, USB_Configuration usbc)
        {
            // Each field goes into a fixed slot given by the AppConfigOffset constants, so the
            // stored order is Channel, Driver, PID, SubChannel, Modbus, whatever order the
            // assignments run in.
            string[] appConfig = new string[AppConfigOffset_TotalLen];
            appConfig[AppConfigOffset_Channel] = usbc.Channel.ToString();
            appConfig[AppConfigOffset_Driver] = usbc.driver_Name;
            appConfig[AppConfigOffset_Modbus] = usbc.modbus_Name;
            // PID is stored as four hex digits, so 0x1A2B becomes "1A2B" and 0 becomes "0000";
            // GetConfigValue parses it back with HexNumber.
            appConfig[AppConfigOffset_PID] = usbc.PID.ToString("X4");
            appConfig[AppConfigOffset_SubChannel] = usbc.SubChannel.ToString();
            StringBuilder sb = new StringBuilder();
            // Every field, the last one included, is followed by "__". Channel 0 with UARTPorts,
            // PID 0, sub-channel 0 and UART gives "0__UARTPorts__0000__0__UART__".
            appConfig.ToList().ForEach(str =>
            {
                sb.Append(str);
                sb.Append("__");
            });

            // The key is the prefix plus the channel index, e.g. "USB_ChannelConfig3" for channel
            // 3.
            Program.SetConfigValue(ConfigName_Channel + index.ToString(), sb.ToString());
        }

        /// <summary>
        /// 取得config中的資料
        /// </summary>
        static USB_Configuration GetConfigValue(int index)
        {
            bool ok = false;
            string config = Program.GetConfigValue(ConfigName_Channel + index.ToString());
            // Collapses "__" to "_" and then splits on "_". The example string gives six parts,
            // the last one empty. This relies on the stored names containing no underscore; a
            // space, as in "Smart Tools", is fine.
            string[] appConfig = config.Replace("__", "_").Split('_');
            // A string with fewer than five parts, such as an empty stored value, restores
            // nothing.
            if (appConfig.Length < AppConfigOffset_TotalLen)
                return null;
            string Driver;

            Driver = appConfig[AppConfigOffset_Driver];


            string modbus;
            modbus = appConfig[AppConfigOffset_Modbus];
            string PID;
            PID = appConfig[AppConfigOffset_PID];

            string subchannel;
            subchannel = appConfig[AppConfigOffset_SubChannel];
            int Channel = 0;
            UInt16 PID_hex = 0;
            int SubChannel = 0;

            // A field that fails to parse leaves its variable at 0 and parsing goes on, so a bad
            // PID still yields a config with PID 0.
            ok = int.TryParse(appConfig[AppConfigOffset_Channel], out Channel);
            ok &= UInt16.TryParse(PID, System.Globalization.NumberStyles.HexNumber,null,out PID_hex);
            ok &= int.TryParse(subchannel, out SubChannel);

            // Unrecognised driver or mode names fall back to the NULL enum values, and Create then
            // decides whether the pair is accepted.
            HUBType hub = HUBType.NULL;
            switch(Driver)
            {
                case strDriver_ST: hub = HUBType.SmartTools; break;
                case strDriver_MT: hub = HUBType.MassTools; break;
                case strDriver_UART: hub = HUBType.UARTPorts; break;
                default: hub = HUBType.NULL; break;
            }
            MODBUS modbusMode = MODBUS.NULL;
            switch (modbus)
            {
                case strModbus_TWI:modbusMode = MODBUS.TWIMODE; break;
                case strModbus_SWI: modbusMode = MODBUS.HDQMODE; break;
                case strModbus_UART: modbusMode = MODBUS.UARTMODE;break;
                default: modbusMode = MODBUS.NULL; break;
            }
            // Goes through Create, so a restored Smart Tools entry gets sub-channel 1 whatever was
            // stored.
            return USB_Configuration.Create(Channel, hub, SubChannel, PID_hex, modbusMode);
        }

        /// <summary>
        /// 取得channel info的字串
        /// </summary>
        public override string ToString() => string.Format("{0}/SubChan {1}/{2}", driver_Name,SubChannel,modbus_Name);

        #region 一般放上面的變數,用來做api
        /// <summary>
        /// 取得某個channel info的字串
        /// </summary>
        public static string GetInfoString(int index) => GetChannelInfo(index)?.ToString() ?? "";
        /// <summary>
        /// 取得channel config
        /// </summary>
        public static USB_Configuration GetChannelInfo(int index)
        {
            // Returns null before Initial has built the list, and for indexes past its end;
            // GetInfoString turns any of these into "".
            if (listChannel == null)
                return null;
            if (listChannel.Count <= index)
                return null;            
            return listChannel[index];
        }
        /// <summary>
        /// 設定channel info
        /// </summary>
        public static void SetChannelInfo(int Channel, string Driver,int SubChannel, ushort PID, string Modbus)
        {
            // Any unknown driver or mode name returns here before anything is changed: USB.SetUSB
            // is not called, the list is untouched and no config is written.
            HUBType hub= HUBType.NULL;
            switch (Driver)
            {
                case strDriver_MT:
                    hub = HUBType.MassTools;
                    break;

                case strDriver_ST:
                    hub = HUBType.SmartTools;
                    break;

                case strDriver_UART:
                    hub = HUBType.UARTPorts;
                    break;

                default:
                    return;
            }
            MODBUS modbus = MODBUS.NULL;
            switch (Modbus)
            {
                case strModbus_SWI:
                    modbus = MODBUS.HDQMODE;
                    break;

                case strModbus_TWI:
                    modbus = MODBUS.TWIMODE;
                    break;

                case strModbus_UART:
                    modbus = MODBUS.UARTMODE;
                    break;

                default:
                    return;
            }
            // Create can still reject a pairing that both switches accepted, e.g. Smart Tools with
            // UART.
            USB_Configuration usbc = Create(Channel, hub, SubChannel, PID, modbus);
            if (usbc == null)
                return;
            // The hardware layer receives the sub-channel minus one, so sub-channel 1 is passed as
            // 0.
            USB.SetUSB(Channel, modbus, hub,SubChannel-1);
            // Channels below this one that were never set stay null, which GetChannelInfo returns
            // for them.
            while (listChannel.Count <= Channel)
                listChannel.Add(null);
            // A later call for the same channel overwrites this slot, so each channel keeps one
            // entry.
            listChannel[Channel] = usbc;
            // The store always happens before the persist, so the config is written only for
            // entries that are in the list.
            SetConfigValue(Channel, usbc);
        }
        /// <summary>
        /// 設定channel info
        /// </summary>
        public static void SetChannelInfo(USB_Configuration usbc)
        {
            // This overload takes an existing object and skips Create, so its SubChannel is used
            // as it stands, with no forcing to 1 for Smart Tools. Initial depends on this for its
            // fallback entry.
            HUBType hub = HUBType.NULL;
            switch (usbc.driver_Name)
            {
                case strDriver_MT:
                    hub = HUBType.MassTools;
                    break;

                case strDriver_ST:
                    hub = HUBType.SmartTools;
                    break;

                case strDriver_UART:
                    hub = HUBType.UARTPorts;
                    break;

                default:
                    return;
            }
            MODBUS modbus = MODBUS.NULL;
            switch (usbc.modbus_Name)
            {
                case strModbus_SWI:
                    modbus = MODBUS.HDQMODE;
                    break;

                case strModbus_TWI:
                    modbus = MODBUS.TWIMODE;
                    break;

                case strModbus_UART:
                    modbus = MODBUS.UARTMODE;
                    break;

                default:
                    return;
            }
            // Same order as the other overload: the hardware call, then the list slot, then the
            // persisted string under the key for usbc.Channel.
            USB.SetUSB(usbc.Channel, modbus, hub, usbc.SubChannel-1);
            while (listChannel.Count <= usbc.Channel)
                listChannel.Add(null);
            listChannel[usbc.Channel] = usbc;
            SetConfigValue(usbc.Channel, usbc);
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public static void Initial(int MaxChanLen)
        {
            USB_Configuration.MaxChanLen = MaxChanLen;
            // Replaces any earlier list, so calling Initial again drops all channels set before.
            listChannel = new List<USB_Configuration>();
            //初始化list
            //將config的值取出來

            USB_Configuration usb_Configuration = GetConfigValue(0);
            // With no usable stored entry, channel 0 defaults to UARTPorts/UART with PID 0 and
            // sub-channel 0.
            if (usb_Configuration == null)
                usb_Configuration = new USB_Configuration(0, strDriver_UART, strModbus_UART, 0, 0);
            // The list now has one element, so SetChannelInfo's grow loop adds nothing and slot 0
            // is set to this same object again.
            listChannel.Add(usb_Configuration);
            // Reapplies channel 0 to the hardware and writes it back to the config, so a fallback
            // default is saved for the next start.
            SetChannelInfo(usb_Configuration);
        }
        /// <summary>
        /// 顯示的channel資訊
        /// </summary>
        static List<USB_Configuration> listChannel;
        /// <summary>
        /// 最大Channel變數
        /// </summary>
        static int MaxChanLen;
        #endregion
        #region "Config_Channel「設定通道」的定義譯碼陣列內容
        /// <summary>
        /// 指數:SMART TOOLS/TWI
        /// </summary>
        const int enum_ST_TWI = 131073;//分別對應不同通訊模式
        /// <summary>
        /// 指數:SMART TOOLS/HDQ
        /// </summary>
        const int enum_ST_HDQ = 65537;
        /// <summary>
        /// 指數:MASSTools/TWI
        /// </summary>
        const int enum_MT_TWI = 131074;
        /// <summary>
        /// 指數:MASSTools/HDQ
        /// </summary>
        const int enum_MT_HDQ = 65538;
        /// <summary>
        /// 指數:UART/UART
        /// </summary>
        const int enum_UART = 196611;
        /// <summary>
        /// 對應enum_ST_TWI/enum_ST_HDQ
        /// </summary>        
        const string strDriver_ST = "Smart Tools";
        /// <summary>
        /// 對應enum_MT_TWI/enum_MT_HDQ
        /// </summary>        
        const string strDriver_MT = "MTools";
        /// <summary>
        /// 對應enum_ST_TWI/enum_MT_TWI
        /// </summary>        
        const string strModbus_TWI = "TWI";
        /// <summary>
        /// 對應enum_ST_HDQ/enum_MT_HDQ
        /// </summary>        
        const string strModbus_SWI = "SWI";
        /// <summary>
        /// 對應enum_UART/enum_UART
        /// UART
        /// </summary>
        const string strDriver_UART = "UARTPorts";


        /// <summary>
        /// The driver and mode strings are both written into the saved config and compared in the
        /// switches, so changing one stops entries saved with the old text from being recognised.
        /// </summary>
        const string strModbus_UART = "UART";
        /// <summary>
        /// App c組態資料的配置
        /// </summary>
        const int AppConfigOffset_Channel = 0;
        /// <summary>
        /// App c組態資料的配置
        /// </summary>
        const int AppConfigOffset_Driver = 1;
        /// <summary>
        /// App c組態資料的配置
        /// </summary>
        const int AppConfigOffset_PID = 2;
        /// <summary>
        /// App c組態資料的配置
        /// </summary>
        const int AppConfigOffset_SubChannel = 3;
        /// <summary>
        /// App c組態資料的配置
        /// </summary>
        const int AppConfigOffset_Modbus = 4;
        /// <summary>
        /// App c組態資料的配置
        /// </summary>
        const int AppConfigOffset_TotalLen = 5;
        #endregion
    }
}
