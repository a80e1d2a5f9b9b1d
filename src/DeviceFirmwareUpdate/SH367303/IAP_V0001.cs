/*
 * Updates the firmware of an SH367303 device over a communicator channel by in-application
 * programming. StartDeviceFirmwareUpdate runs a two-round EnterIAP handshake. It then calls
 * InApplicationProgram for the code region and afterwards for the E2ROM region, each with its own
 * static address layout. InApplicationProgram checks the device with a four-byte read and hands
 * the sectors above the first to a region-specific helper. It finishes with
 * ProgramFirstSectorAndVerify, which writes sector 0 last and sends a 16-bit checksum. The helpers
 * share the caller's buffers, commands and a success flag passed by reference, and they return an
 * exception instead of throwing it, so the caller raises the first failure.
 */
using Fennovel.BP.DataStruct;
using Fennovel.BP.Utility;
using System;

namespace Fennovel.BP.DeviceFirmwareUpdate.SH367303
{
	public class IAP_V0001 : DFU_C51
	{
		/// <summary>
		/// Pauses applied after each command kind before the next command; Read4Byte and ReadFlash
		/// reuse the CheckSum pause.
		/// </summary>
		private struct IAP_TimeSpan
		{
			public static readonly TimeSpan Erase = TimeSpan.FromMilliseconds(50.0);

			public static readonly TimeSpan Program = TimeSpan.FromMilliseconds(5.0);

			public static readonly TimeSpan BlankCheck = TimeSpan.FromMilliseconds(40.0);

			public static readonly TimeSpan CheckSum = TimeSpan.FromMilliseconds(30.0);
		}

		/// <summary>
		/// Describes one memory region: its selector, the byte range from StartAddr up to but not
		/// including EndAddr, and its erase-sector size.
		/// </summary>
		private class IAP_Config
		{
			public FlashConEnum FlashCon;

			public int StartAddr;

			public int EndAddr;

			public int SectorLength;

			/// <summary>
			/// Returns true only when every bit of the command's mask is set in flag. BlankCheck,
			/// Program and Checksum use low-byte masks 3, 24 and 96, which are moved into the high
			/// byte for the code region. For example, Program on code flash gives 24 &lt;&lt; 8 =
			/// 6144, so a flag of 6144 or 6145 passes while 2048 fails. Any other command returns
			/// false.
			/// </summary>
			public bool CheckFlag(IAPCMD367303 cmd, int flag)
			{
				ushort mask = 0;
				switch (cmd)
				{
				case IAPCMD367303.BlankCheck:
					mask = 3;
					break;
				case IAPCMD367303.Program:
					mask = 24;
					break;
				case IAPCMD367303.Checksum:
					mask = 96;
					break;
				default:
					return false;
				}
				if (FlashCon == FlashConEnum.Code)
				{
					mask = (ushort)(mask << 8);
				}
				return (ushort)(mask & flag) == mask;
			}
		}

		/// <summary>
		/// Code flash: 62464 bytes in 512-byte sectors, that is 122 sectors numbered 0 to 121.
		/// </summary>
		private static readonly IAP_Config IAP_Config_Code = new IAP_Config
		{
			FlashCon = FlashConEnum.Code,
			StartAddr = 0,
			EndAddr = 62464,
			SectorLength = 512
		};

		/// <summary>
		/// E2ROM: 1024 bytes in two 512-byte sectors.
		/// </summary>
		private static readonly IAP_Config IAP_Config_E2ROM = new IAP_Config
		{
			FlashCon = FlashConEnum.E2Rom,
			StartAddr = 0,
			EndAddr = 1024,
			SectorLength = 512
		};

		private const int IAP_StepLen = 16;

		/// <summary>
		/// Fifteen bytes for code address 0 that DeviceReset sends with the Reset command.
		/// </summary>
		private readonly IAP_DataBase FakeMain1 = new IAP_DataBase
		{
			Address = 0,
			Length = 15,
			Data = new byte[15]
			{
				2,
				0,
				3,
				120,
				127,
				228,
				246,
				216,
				253,
				117,
				129,
				163,
				2,
				1,
				0
			},
			FlashCon = FlashConEnum.Code
		};

		/// <summary>
		/// Forty-one bytes addressed to code flash at 256.
		/// </summary>
		private readonly IAP_DataBase FakeMain2 = new IAP_DataBase
		{
			Address = 256,
			Length = 41,
			Data = new byte[41]
			{
				194,
				175,
				117,
				178,
				69,
				117,
				129,
				224,
				117,
				233,
				6,
				117,
				225,
				0,
				117,
				128,
				6,
				117,
				239,
				70,
				117,
				194,
				170,
				117,
				193,
				4,
				117,
				192,
				69,
				117,
				49,
				15,
				117,
				165,
				85,
				117,
				166,
				10,
				2,
				252,
				118
			},
			FlashCon = FlashConEnum.Code
		};

		public IAP_V0001(int ChannelIndex)
			: base(ChannelIndex)
		{
		}

		public override SelectIC GetDeviceType()
		{
			return SelectIC.SH367303;
		}

		public override int GetDFUVersion()
		{
			return 1;
		}

		/// <summary>
		/// Programs one region and throws the first exception a helper returns. The order is the
		/// Read4Byte check, then sectors 1 and up through the region helper, then sector 0 and the
		/// checksum, which run only if the helper returned null.
		/// </summary>
		private bool InApplicationProgram(IAP_Config Config, IAP_DataBase Firmware)
		{
			bool success = false;
			Exception ex = null;
			IAP_DataBase dataBuffer = new IAP_DataBase
			{
				FlashCon = Config.FlashCon
			};
			IAP_DataBase sectorBuffer = new IAP_DataBase
			{
				Address = -1,
				FlashCon = Config.FlashCon,
				Length = Config.SectorLength
			};
			IAP_DataBase checksumBuffer = new IAP_DataBase
			{
				FlashCon = Config.FlashCon
			};
			IAP367303_V0001 eraseCmd = IAP367303_V0001.Create(IAPCMD367303.Erase, ChannelIndex);
			IAP367303_V0001 programCmd = IAP367303_V0001.Create(IAPCMD367303.Program, ChannelIndex);
			IAP367303_V0001.Create(IAPCMD367303.BlankCheck, ChannelIndex);
			IAP367303_V0001 checksumCmd = IAP367303_V0001.Create(IAPCMD367303.Checksum, ChannelIndex);
			IAP367303_V0001 read4ByteCmd = IAP367303_V0001.Create(IAPCMD367303.Read4Byte, ChannelIndex);
			IAP367303_V0001 readFlashCmd = IAP367303_V0001.Create(IAPCMD367303.ReadFlash, ChannelIndex);
			success = read4ByteCmd.DoCommand(dataBuffer);
			Fennovel.BP.Utility.Util.Delay(IAP_TimeSpan.CheckSum);
			// The device is rejected when the read fails or any of the four returned bytes is
			// zero.
			if (!success || dataBuffer.Data[0] == 0 || dataBuffer.Data[1] == 0 || dataBuffer.Data[2] == 0 || dataBuffer.Data[3] == 0)
			{
				ex = new Exception("Read4Byte Error at 0x" + dataBuffer.Address.ToString("X4"));
			}
			else
			{
				int address = Config.StartAddr;
				if (address > Config.EndAddr)
				{
					address = Config.EndAddr;
				}
				// With StartAddr 0 in both configs, 0 % 512 is 0 and firstSectorLength stays 512.
				// A start inside a sector would instead give its offset into that sector; for
				// example, 700 gives 700 - 512 = 188.
				int firstSectorLength = Config.SectorLength;
				if (address % Config.SectorLength != 0)
				{
					firstSectorLength = address - address / Config.SectorLength * Config.SectorLength;
				}
				// Progress is measured against EndAddr, so the total is 62464 for code and 1024
				// for E2ROM.
				long total = Config.EndAddr;
				if (Config.FlashCon == FlashConEnum.E2Rom)
				{
					ex = ProgramE2RomSectors(Config, Firmware, dataBuffer, sectorBuffer, eraseCmd, programCmd, firstSectorLength, total, ref success);
				}
				else
				{
					ex = ProgramFlashSectors(Config, Firmware, dataBuffer, sectorBuffer, eraseCmd, programCmd, readFlashCmd, firstSectorLength, total, ref success);
				}
				if (ex == null)
				{
					ex = ProgramFirstSectorAndVerify(Config, Firmware, dataBuffer, sectorBuffer, checksumBuffer, eraseCmd, programCmd, checksumCmd, firstSectorLength, total, ref success);
				}
			}
			if (ex != null)
			{
				throw ex;
			}
			return success;
		}

		/// <summary>
		/// Erases and programs the E2ROM above the first sector. Sector numbers are byte addresses
		/// divided by firstSectorLength, so with 1024 bytes only sector 1 (address 512) is erased,
		/// and then offsets 512 to 960 are written in 64-byte blocks.
		/// </summary>
		private Exception ProgramE2RomSectors(IAP_Config Config, IAP_DataBase Firmware, IAP_DataBase dataBuffer, IAP_DataBase sectorBuffer, IAP367303_V0001 eraseCmd, IAP367303_V0001 programCmd, int firstSectorLength, long total, ref bool success)
		{
			int address = firstSectorLength;
			while (address < Config.EndAddr)
			{
				sectorBuffer.Address = address / firstSectorLength;
				// success is and-ed, so once any step fails it stays false.
				success &= eraseCmd.DoCommand(sectorBuffer);
				Fennovel.BP.Utility.Util.Delay(IAP_TimeSpan.Erase);
				if (!success)
				{
					return new Exception("E2prom Erase Sector Error at 0x" + (sectorBuffer.Address * firstSectorLength).ToString("X4"));
				}
				address += Config.SectorLength;
			}
			for (int offset = firstSectorLength; offset < Config.EndAddr; offset += 64)
			{
				int length = 64;
				dataBuffer.Address = offset;
				// Blocks here are bounded by the firmware image length, not by EndAddr. The tail
				// of a short last block stays zero because the buffer is cleared, and the loop
				// stops once the offset passes the image end.
				if (Firmware.Data.Length - offset < 64)
				{
					length = Firmware.Data.Length - offset;
				}
				if (length < 0)
				{
					break;
				}
				dataBuffer.Data = new byte[64];
				Array.Clear(dataBuffer.Data, 0, dataBuffer.Data.Length);
				Array.Copy(Firmware.Data, offset, dataBuffer.Data, 0, length);
				success &= programCmd.DoCommand(dataBuffer);
				Fennovel.BP.Utility.Util.Delay(IAP_TimeSpan.Program);
				// Progress counts the bytes past the first sector, against a total of EndAddr.
				long progress = offset - firstSectorLength;
				SetStatusNofify(progress, total);
				if (!success)
				{
					return new Exception("Program0 Error at 0x" + dataBuffer.Address.ToString("X4"));
				}
			}
			return null;
		}

		/// <summary>
		/// Rewrites code flash sectors 1 and up. It first requires the three-byte marker 2, 244, 0
		/// at address 512, or failing that at address 0. It then rewrites sector 0 with only that
		/// marker, erases sectors 1 to 121 and programs offsets 512 to 62400 from the image. The
		/// sector 0 erase, the marker write and each sector erase get up to three attempts each.
		/// </summary>
		private Exception ProgramFlashSectors(IAP_Config Config, IAP_DataBase Firmware, IAP_DataBase dataBuffer, IAP_DataBase sectorBuffer, IAP367303_V0001 eraseCmd, IAP367303_V0001 programCmd, IAP367303_V0001 readFlashCmd, int firstSectorLength, long total, ref bool success)
		{
			dataBuffer.Address = firstSectorLength;
			success = readFlashCmd.DoCommand(dataBuffer);
			Fennovel.BP.Utility.Util.Delay(IAP_TimeSpan.CheckSum);
			if (!success)
			{
				return new Exception("Flash ReadSector1 Error at 0x" + dataBuffer.Address.ToString("X4"));
			}
			// Only when neither address 512 nor address 0 shows the marker does the update stop
			// with MCU ISP Error.
			if (dataBuffer.Data[0] != 2 || dataBuffer.Data[1] != 244 || dataBuffer.Data[2] != 0)
			{
				dataBuffer.Address = 0;
				success = readFlashCmd.DoCommand(dataBuffer);
				Fennovel.BP.Utility.Util.Delay(IAP_TimeSpan.CheckSum);
				if (!success)
				{
					return new Exception("Flash ReadSector0 Error at 0x" + dataBuffer.Address.ToString("X4"));
				}
				if (dataBuffer.Data[0] != 2 || dataBuffer.Data[1] != 244 || dataBuffer.Data[2] != 0)
				{
					return new Exception("MCU ISP Error");
				}
			}
			sectorBuffer.Address = 0;
			for (int attempt = 0; attempt < 3; attempt++)
			{
				success = eraseCmd.DoCommand(sectorBuffer);
				Fennovel.BP.Utility.Util.Delay(IAP_TimeSpan.Erase);
				if (success)
				{
					break;
				}
			}
			if (!success)
			{
				return new Exception("Flash EraseSector0 Error at 0x" + (sectorBuffer.Address * firstSectorLength).ToString("X4"));
			}
			// Only the first three bytes are set and the rest of the 64-byte block is zero, so
			// sector 0 holds just the marker until ProgramFirstSectorAndVerify writes its real
			// contents.
			dataBuffer.Address = 0;
			dataBuffer.Data = new byte[64];
			dataBuffer.Data[0] = 2;
			dataBuffer.Data[1] = 244;
			dataBuffer.Data[2] = 0;
			for (int attempt = 0; attempt < 3; attempt++)
			{
				success = programCmd.DoCommand(dataBuffer);
				Fennovel.BP.Utility.Util.Delay(IAP_TimeSpan.Program);
				if (success)
				{
					break;
				}
			}
			if (!success)
			{
				return new Exception("Flash Program Error at 0x" + dataBuffer.Address.ToString("X4"));
			}
			// Sectors 512/512 = 1 through 61952/512 = 121 are erased.
			int address = firstSectorLength;
			while (address < Config.EndAddr)
			{
				sectorBuffer.Address = address / firstSectorLength;
				for (int attempt = 0; attempt < 3; attempt++)
				{
					success = eraseCmd.DoCommand(sectorBuffer);
					Fennovel.BP.Utility.Util.Delay(IAP_TimeSpan.Erase);
					if (success)
					{
						break;
					}
				}
				if (!success)
				{
					return new Exception("Flash Erase Error at 0x" + (sectorBuffer.Address * firstSectorLength).ToString("X4"));
				}
				address += Config.SectorLength;
			}
			// The <= bound lets the loop reach offset 62464, where the length becomes 0 and the
			// loop breaks. Data is copied up to EndAddr, so Firmware.Data must hold at least 62464
			// bytes or Array.Copy throws.
			for (int offset = firstSectorLength; offset <= Config.EndAddr; offset += 64)
			{
				dataBuffer.Address = offset;
				int length = 64;
				if (Config.EndAddr - offset < 64)
				{
					length = Config.EndAddr - offset;
				}
				if (length <= 0)
				{
					break;
				}
				dataBuffer.Data = new byte[64];
				Array.Clear(dataBuffer.Data, 0, dataBuffer.Data.Length);
				Array.Copy(Firmware.Data, offset, dataBuffer.Data, 0, length);
				success &= programCmd.DoCommand(dataBuffer);
				Fennovel.BP.Utility.Util.Delay(IAP_TimeSpan.Program);
				long progress = offset - firstSectorLength;
				SetStatusNofify(progress, total);
				if (!success)
				{
					return new Exception("Flash Program Error at 0x" + dataBuffer.Address.ToString("X4"));
				}
			}
			return null;
		}

		/// <summary>
		/// Erases sector 0 with a single attempt and writes the first firstSectorLength bytes of
		/// the image in 64-byte blocks. It then sends the image checksum with the Checksum command.
		/// It runs only after the higher sectors are written.
		/// </summary>
		private Exception ProgramFirstSectorAndVerify(IAP_Config Config, IAP_DataBase Firmware, IAP_DataBase dataBuffer, IAP_DataBase sectorBuffer, IAP_DataBase checksumBuffer, IAP367303_V0001 eraseCmd, IAP367303_V0001 programCmd, IAP367303_V0001 checksumCmd, int firstSectorLength, long total, ref bool success)
		{
			string regionName = ((Config.FlashCon != FlashConEnum.E2Rom) ? "Flash" : "E2prom");
			sectorBuffer.Address = 0;
			success &= eraseCmd.DoCommand(sectorBuffer);
			Fennovel.BP.Utility.Util.Delay(IAP_TimeSpan.Erase);
			if (!success)
			{
				return new Exception(regionName + " EraseSector0 Error at 0x" + (sectorBuffer.Address * firstSectorLength).ToString("X4"));
			}
			for (int offset = 0; offset < firstSectorLength; offset += 64)
			{
				int length = 64;
				dataBuffer.Address = offset;
				if (Firmware.Data.Length - offset < 64)
				{
					length = Firmware.Data.Length - offset;
				}
				if (length < 0)
				{
					break;
				}
				dataBuffer.Data = new byte[64];
				Array.Clear(dataBuffer.Data, 0, dataBuffer.Data.Length);
				Array.Copy(Firmware.Data, offset, dataBuffer.Data, 0, length);
				success &= programCmd.DoCommand(dataBuffer);
				Fennovel.BP.Utility.Util.Delay(IAP_TimeSpan.Program);
				// Progress continues from where the sector loop stopped: for code flash it is
				// 62464 - 512 = 61952 plus the offset. The value 100 is used only if EndAddr is
				// below firstSectorLength.
				int progressBase = Config.EndAddr - firstSectorLength;
				if (progressBase < 0)
				{
					progressBase = 100;
				}
				long progress = progressBase + offset;
				SetStatusNofify(progress, total);
				if (!success)
				{
					return new Exception(regionName + " Program0 Error at 0x" + dataBuffer.Address.ToString("X4"));
				}
			}
			checksumBuffer.Address = 0;
			checksumBuffer.Length = Config.EndAddr;
			// The checksum is the byte sum of the image wrapped to 16 bits. It covers bytes 0 to
			// 62463 for code flash and the full image length for E2ROM; for example, a running sum
			// of 65535 plus a byte of 2 wraps to 1.
			ushort checksum = 0;
			int checksumStart = checksumBuffer.Address - Config.StartAddr;
			int checksumEnd = ((Config.FlashCon != FlashConEnum.E2Rom) ? Config.EndAddr : Firmware.Data.Length);
			for (int index = checksumStart; index < checksumEnd; index++)
			{
				checksum = (ushort)(checksum + Firmware.Data[index]);
			}
			checksumBuffer.Checksum = checksum;
			success &= checksumCmd.DoCommand(checksumBuffer);
			Fennovel.BP.Utility.Util.Delay(IAP_TimeSpan.CheckSum);
			if (!success)
			{
				return new Exception(regionName + "Checksum Error at 0x" + checksumBuffer.Address.ToString("X4"));
			}
			// Reports EndAddr out of EndAddr, that is, complete.
			SetStatusNofify(Config.EndAddr, total);
			return null;
		}

		/// <summary>
		/// Sends control command 67 and compares the two-byte reply with GetDFUVersion, which is 1.
		/// Any failure throws rather than returning false.
		/// </summary>
		public override bool CheckIAPVersion()
		{
			bool versionOk = Communicator.RW_ControlCMD(ChannelIndex, 67);
			if (versionOk)
			{
				versionOk = (Communicator.GetDualByte() == GetDFUVersion());
			}
			if (!versionOk)
			{
				throw new Exception("IAP Version Wrong!");
			}
			return versionOk;
		}

		/// <summary>
		/// Sends the Reset command carrying FakeMain1's 15 bytes for code address 0.
		/// </summary>
		public override bool DeviceReset()
		{
			IAP_DataBase data = new IAP_DataBase
			{
				Address = FakeMain1.Address,
				Length = FakeMain1.Length,
				FlashCon = FakeMain1.FlashCon,
				Data = FakeMain1.Data
			};
			IAP367303_V0001 resetCmd = IAP367303_V0001.Create(IAPCMD367303.Reset, ChannelIndex);
			return resetCmd.DoCommand(data);
		}

		/// <summary>
		/// Both regions are optional; with both null, a successful handshake alone returns true.
		/// </summary>
		public override bool StartDeviceFirmwareUpdate(IAP_DataBase Firmware_Code, IAP_DataBase Firmware_E2ROM)
		{
			bool success = false;
			Exception ex = null;
			IAP_DataBase request = new IAP_DataBase();
			IAP367303_V0001 enterCmd = IAP367303_V0001.Create(IAPCMD367303.EnterIAP, ChannelIndex);
			// EnterIAP must succeed in two separate rounds, each allowing three tries with a 2 s
			// pause after every failed try. A 100 ms pause separates the rounds, and 300 ms
			// precedes programming.
			for (int i = 0; i < 3; i++)
			{
				if (enterCmd.DoCommand(request))
				{
					success = true;
					break;
				}
				Fennovel.BP.Utility.Util.Delay(TimeSpan.FromMilliseconds(2000.0));
			}
			if (!success)
			{
				ex = new Exception("ISP Handshake Error!");
			}
			else
			{
				Fennovel.BP.Utility.Util.Delay(TimeSpan.FromMilliseconds(100.0));
				success = false;
				for (int j = 0; j < 3; j++)
				{
					if (enterCmd.DoCommand(request))
					{
						success = true;
						break;
					}
					Fennovel.BP.Utility.Util.Delay(TimeSpan.FromMilliseconds(2000.0));
				}
				if (!success)
				{
					ex = new Exception("ISP Handshake Error!");
				}
				else
				{
					Fennovel.BP.Utility.Util.Delay(TimeSpan.FromMilliseconds(300.0));
					if (Firmware_Code != null)
					{
						// messageHeader is set to the region label, in simplified Chinese or
						// English, before that region is programmed.
						if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
						{
							messageHeader = "Code区域更新中：";
						}
						else
						{
							messageHeader = "Code Region Updating: ";
						}
						success = InApplicationProgram(IAP_Config_Code, Firmware_Code);
						if (!success)
						{
							ex = new Exception("ISP Code Region Wrong!");
						}
					}
					// E2ROM is programmed only after the code region, and only if no error was
					// recorded for it.
					if (ex == null && Firmware_E2ROM != null)
					{
						if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
						{
							messageHeader = "E2PROM区域更新中：";
						}
						else
						{
							messageHeader = "E2ROM Region Updating: ";
						}
						success = InApplicationProgram(IAP_Config_E2ROM, Firmware_E2ROM);
						if (!success)
						{
							ex = new Exception("ISP E2ROM Region Wrong!");
						}
					}
				}
			}
			if (ex != null)
			{
				throw ex;
			}
			return success;
		}
	}
}
