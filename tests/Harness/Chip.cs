using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace Fennovel.BP.Tests.Harness
{
    /// <summary>
    /// The chip stand-in (stubs/chip) behind a pty linked at Port, running a private copy of one
    /// shipped image. Its memory is read back from the dump it writes after every change.
    /// </summary>
    internal sealed class Chip : IDisposable
    {
        private readonly string dir;
        private readonly Process socat;

        public static string Port
        {
            get { return Environment.GetEnvironmentVariable("FENNOVEL_PORT") ?? "/dev/ttyUSB0"; }
        }

        /// <summary>
        /// The checkout's root folder (the one holding stubs/).
        /// </summary>
        public static string Root
        {
            get
            {
                string d = AppDomain.CurrentDomain.BaseDirectory;
                while (d != null && !Directory.Exists(Path.Combine(d, "stubs")))
                    d = Path.GetDirectoryName(d.TrimEnd('/'));
                return d;
            }
        }

        private string ImageFile { get { return Path.Combine(dir, "image.txt"); } }
        private string DumpFile { get { return Path.Combine(dir, "dump.txt"); } }

        private Chip(string family, bool echo)
        {
            dir = Domain.NewFolder();
            File.Copy(Path.Combine(Root, "stubs", "chip", "sh367" + family + ".txt"), ImageFile);
            RemoveLink();
            string exe = Path.Combine(Root, "stubs", "build", "chip", "chip.exe");
            string chip = string.Format("mono {0} {1} --dump {2} --silent {3}/silent --corrupt {3}/corrupt{4}", exe, ImageFile, DumpFile, dir, echo ? " --echo" : "");
            ProcessStartInfo start = new ProcessStartInfo("/bin/sh", string.Format(
                "-c 'exec socat pty,raw,echo=0,link={0} EXEC:\"{1}\" 2>{2}/socat.log </dev/null >/dev/null'", Port, chip, dir))
            {
                UseShellExecute = false
            };
            start.EnvironmentVariables.Remove("LD_PRELOAD");
            socat = Process.Start(start);
            try
            {
                Ui.Until(() => File.Exists(Port) && File.Exists(DumpFile), "the chip stand-in to start at " + Port, 15000);
            }
            catch (TimeoutException e)
            {
                Dispose();
                throw new TimeoutException(e.Message + ": " + File.ReadAllText(Path.Combine(dir, "socat.log")));
            }
        }

        public static Chip Start(string family, bool echo = false)
        {
            return new Chip(family, echo);
        }

        public byte[] Register(byte cmd)
        {
            string line = Dump().FirstOrDefault(l => l.StartsWith("reg " + cmd.ToString("X2") + ":"));
            return line == null ? new byte[0] : Bytes(line);
        }

        public byte[] FlashClass(byte id)
        {
            return Memory("class " + id.ToString("X2") + " ", 1024, 0x00);
        }

        public byte[] Sector(byte id)
        {
            return Memory("sector " + id.ToString("X2") + " ", 4096, 0xFF);
        }

        public byte[] Code(int address, int length)
        {
            return Memory("code ", 0x10000, 0xFF).Skip(address).Take(length).ToArray();
        }

        public byte[] E2rom(int address, int length)
        {
            return Memory("e2rom ", 1024, 0x00).Skip(address).Take(length).ToArray();
        }

        /// <summary>
        /// Replaces the register's line in the image. The new modification time makes the stand-in
        /// apply the changed line before it answers its next frame.
        /// </summary>
        public void SetRegister(byte cmd, params byte[] bytes)
        {
            SetLine("reg " + cmd.ToString("X2") + ":", bytes);
        }

        /// <summary>
        /// Writes the bytes into the backup sector from offset on, as SetRegister does a register.
        /// </summary>
        public void SetSector(byte id, int offset, params byte[] bytes)
        {
            SetLine("sector " + id.ToString("X2") + " " + offset.ToString("X3") + ":", bytes);
        }

        private void SetLine(string key, byte[] bytes)
        {
            string line = key + " " + string.Join(" ", bytes.Select(b => b.ToString("X2")));
            string[] lines = File.ReadAllLines(ImageFile).Where(l => !l.StartsWith(key)).Concat(new[] { line }).ToArray();
            string tmp = ImageFile + ".tmp";
            File.WriteAllLines(tmp, lines);
            File.SetLastWriteTimeUtc(tmp, File.GetLastWriteTimeUtc(ImageFile).AddSeconds(1));
            File.Replace(tmp, ImageFile, null);
        }

        /// <summary>
        /// true: the stand-in stops answering (and ignores what it gets) from its next frame on.
        /// </summary>
        public bool Silent
        {
            set { Flag("silent", value); }
        }

        /// <summary>
        /// true: the last byte of every reply (CRC, sum or ACK) arrives inverted.
        /// </summary>
        public bool Corrupt
        {
            set { Flag("corrupt", value); }
        }

        public void Dispose()
        {
            try
            {
                if (!socat.HasExited)
                    socat.Kill();
                socat.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
            RemoveLink();
        }

        private void Flag(string name, bool on)
        {
            string path = Path.Combine(dir, name);
            if (on)
                File.WriteAllText(path, "");
            else
                File.Delete(path);
        }

        /// <summary>
        /// Removes a link left at Port (by this or an earlier run), never a device.
        /// </summary>
        private static void RemoveLink()
        {
            FileInfo link = new FileInfo(Port);
            if (link.Exists && (link.Attributes & FileAttributes.ReparsePoint) != 0)
                link.Delete();
        }

        private string[] Dump()
        {
            for (int i = 0; ; i++)
            {
                try
                {
                    return File.ReadAllLines(DumpFile);
                }
                catch (IOException) when (i < 10)
                {
                    Thread.Sleep(50);
                }
            }
        }

        /// <summary>
        /// Assembles a memory from its dump rows ("prefix offset: bytes").
        /// </summary>
        private byte[] Memory(string prefix, int size, byte empty)
        {
            byte[] mem = Enumerable.Repeat(empty, size).ToArray();
            foreach (string line in Dump().Where(l => l.StartsWith(prefix)))
            {
                int offset = int.Parse(line.Substring(prefix.Length, line.IndexOf(':') - prefix.Length), NumberStyles.HexNumber);
                byte[] b = Bytes(line);
                Array.Copy(b, 0, mem, offset, b.Length);
            }
            return mem;
        }

        private static byte[] Bytes(string line)
        {
            return line.Substring(line.IndexOf(':') + 1).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => byte.Parse(s, NumberStyles.HexNumber)).ToArray();
        }
    }
}
