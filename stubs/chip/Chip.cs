// Stand-in for the battery-protection chip (SH367303 or SH367309 family) at the far end of the
// program's serial line. socat joins a pty, which the program opens as its serial port, to this
// program's standard input and output. It answers every frame kind the program sends, in arrival
// order, each reply in one write, from a memory loaded from a plain text image file.
//
//   mono chip.exe IMAGE [--echo] [--dump FILE] [--silent FLAGFILE] [--corrupt FLAGFILE]
//
//   --echo     sends each request back at once and the reply 30 ms later, as on a single wire,
//              where the adapter hears its own request before the chip answers
//   --dump     writes the whole memory to FILE (image format) after every frame that changes it
//   --silent   answers nothing (and stores nothing) while FLAGFILE exists
//   --corrupt  inverts the last byte of every reply (its CRC, sum or ACK) while FLAGFILE exists
// The image is read again, line by line, when its modification time changes: only lines that are
// new or differ from the last reading are applied, so changing one register keeps the rest.
//
// Image format: one item per line, hex numbers, '#' starts a comment.
//   reg CC: b0 b1 ...       register of command CC (a read returns its first n bytes, zero-padded)
//   ctrl SSSS: HH LL        answer of control sub-command SSSS (read of cmd 00 after writing SSSS)
//   class CC OOO: b0 ...    flash class CC (00-7F, 1024 bytes, default 00) from offset OOO
//   sector CC OOO: b0 ...   backup sector CC (80-FF, 4096 bytes, default FF) from offset OOO
//   code AAAA: b0 ...       ISP code memory (64 KB, erased FF)
//   e2rom AAA: b0 ...       ISP E2ROM memory (1024 bytes, erased 00)
//   id: b0 b1 b2 b3         the ID that ISP Read4Byte returns
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

internal static class Chip
{
    private const byte Ack = 0x5A, Nack = 0xFF;
    private const int EchoGap = 30;
    private static readonly byte[][] reg = new byte[256][];
    private static readonly Dictionary<int, byte[]> ctrl = new Dictionary<int, byte[]>
    {
        { 0x0043, new byte[] { 0x00, 0x01 } },  // IAP version
        { 0x0073, new byte[] { 0x00, 0x00 } },  // E2ROM (reset) state
    };
    private static readonly byte[][] cls = new byte[128][];
    private static readonly byte[][] sector = new byte[128][];
    private static readonly byte[] code = Filled(0x10000, 0xFF);
    private static readonly byte[] e2rom = new byte[1024];
    private static byte[] id = { 0x03, 0x67, 0x30, 0x01 };
    private static int sel, ctrlLast;
    private static string image, dump, silent, corrupt;
    private static bool echo;
    private static DateTime imageTime;
    private static Dictionary<string, string> loaded = new Dictionary<string, string>();

    // AFI checksum (control 0x0072): these classes in this order, over the lengths the program
    // gives them; IDs the program registers no length for add nothing.
    private static readonly int[] afiClasses = { 0x02, 0x22, 0x24, 0x31, 0x38, 0x40, 0x44, 0x51, 0x6B, 0x70, 0x30, 0x3A, 0x42, 0x27, 0x7B, 0x7C, 0x7D, 0x7E, 0x7F };
    private static readonly Dictionary<int, int> afiLength = new Dictionary<int, int> { { 0x02, 17 }, { 0x7B, 96 }, { 0x7C, 96 }, { 0x7D, 96 }, { 0x7E, 96 }, { 0x7F, 30 } };

    private static int Main(string[] args)
    {
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--echo": echo = true; break;
                case "--dump": dump = args[++i]; break;
                case "--silent": silent = args[++i]; break;
                case "--corrupt": corrupt = args[++i]; break;
                default: image = args[i]; break;
            }
        }
        if (image == null)
        {
            Console.Error.WriteLine("usage: mono chip.exe IMAGE [--echo] [--dump FILE] [--silent FLAGFILE] [--corrupt FLAGFILE]");
            return 2;
        }
        for (int i = 0; i < 128; i++)
        {
            cls[i] = new byte[1024];
            sector[i] = Filled(4096, 0xFF);
        }
        Load();
        Dump();

        Stream input = Console.OpenStandardInput(), output = Console.OpenStandardOutput();
        List<byte> pending = new List<byte>();
        byte[] chunk = new byte[4096];
        int got;
        while ((got = input.Read(chunk, 0, chunk.Length)) > 0)
        {
            pending.AddRange(chunk.Take(got));
            while (pending.Count > 0 && pending[0] != 0x0A && pending[0] != 0x0B)
                pending.RemoveAt(0);
            int len;
            while ((len = FrameLength(pending)) > 0)
            {
                byte[] frame = pending.GetRange(0, len).ToArray();
                pending.RemoveRange(0, len);
                bool changed = false;
                if (File.GetLastWriteTimeUtc(image) != imageTime)
                    changed = Load();
                if (silent != null && File.Exists(silent))
                    continue;
                byte[] reply = Answer(frame, ref changed);
                if (changed)
                    Dump();
                if (reply != null && corrupt != null && File.Exists(corrupt))
                    reply[reply.Length - 1] ^= 0xFF;
                if (echo)
                {
                    output.Write(frame, 0, frame.Length);
                    output.Flush();
                    System.Threading.Thread.Sleep(EchoGap);
                }
                if (reply != null && reply.Length > 0)
                {
                    output.Write(reply, 0, reply.Length);
                    output.Flush();
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Length of the frame at the start of pending, or 0 while it is incomplete.
    /// </summary>
    private static int FrameLength(List<byte> p)
    {
        if (p.Count < 3)
            return 0;
        int len;
        if (p[0] == 0x0B)
            len = p[2] + 4;                         // 0B cmd n data CRC
        else if (p[2] == 0xFF)
            len = Math.Max((int)p[1], 3);           // 0A L FF ... (ISP, L = whole frame)
        else if (p[1] == 0x55 && p[2] == 0x00)
            len = p.Count < 4 ? int.MaxValue : p[3] + 4;   // 0A 55 00 n data (EnterIAP)
        else
            len = 3;                                // 0A cmd n (read)
        return p.Count >= len ? len : 0;
    }

    private static byte[] Answer(byte[] f, ref bool changed)
    {
        if (f[0] == 0x0B)
        {
            int cmd = f[1], n = f[2];
            if (Crc(f, n + 3) != f[n + 3])
                return new[] { Nack };
            byte[] d = f.Skip(3).Take(n).ToArray();
            if (cmd == 0x77 && n > 0)
                sel = d[0];
            else if (cmd >= 0x78 && cmd <= 0x97)
            {
                int off = Window(cmd);
                byte[] mem = Selected();
                Array.Copy(d, 0, mem, Math.Min(off, mem.Length), Math.Max(0, Math.Min(n, mem.Length - off)));
                changed = true;
            }
            else if (cmd == 0x00 && n >= 2)
                ctrlLast = d[0] << 8 | d[1];
            else if (cmd == 0xB0 && n == 1 && d[0] == 0x55)
            {
                foreach (byte[] s in sector)
                    Fill(s, 0, s.Length, 0xFF);
                changed = true;
            }
            else
            {
                reg[cmd] = d;
                changed = true;
            }
            return new[] { Ack };
        }
        if (f[2] == 0xFF)
            return Isp(f, ref changed);
        if (f[1] == 0x55 && f[2] == 0x00)
            return new[] { Ack };                   // EnterIAP

        int c = f[1], count = f[2];
        byte[] src;
        int from = 0;
        if (c >= 0x78 && c <= 0x97)
        {
            src = Selected();
            from = Window(c);
        }
        else if (c == 0x00)
            src = Control();
        else
            src = reg[c] ?? new byte[0];
        byte[] reply = new byte[count + 1];
        if (from < src.Length)
            Array.Copy(src, from, reply, 0, Math.Min(count, src.Length - from));
        reply[count] = Crc(f.Concat(reply.Take(count)).ToArray(), count + 3);
        return reply;
    }

    private static byte[] Selected()
    {
        return sel < 0x80 ? cls[sel] : sector[sel - 0x80];
    }

    /// <summary>
    /// Offset of packet cmd: 32-byte windows into a flash class, 128-byte ones into a sector.
    /// </summary>
    private static int Window(int cmd)
    {
        return (cmd - 0x78) * (sel < 0x80 ? 32 : 128);
    }

    private static byte[] Control()
    {
        byte[] answer;
        if (ctrlLast == 0x0072)
        {
            byte sum = 0, crc = 0;
            foreach (int c in afiClasses)
            {
                int len;
                afiLength.TryGetValue(c, out len);
                for (int i = 0; i < len; i++)
                {
                    sum += cls[c][i];
                    crc = Crc(crc, cls[c][i]);
                }
            }
            return new[] { sum, crc };
        }
        if (ctrl.TryGetValue(ctrlLast, out answer))
            return answer;
        return new[] { (byte)(ctrlLast >> 8), (byte)ctrlLast };
    }

    /// <summary>
    /// ISP frames: 0A L FF sub 49 53 50 fc [aH aL [lH lL [cH cL] | data S8]].
    /// </summary>
    private static byte[] Isp(byte[] f, ref bool changed)
    {
        int sub = f[3], fc = f.Length > 7 ? f[7] : 0;
        byte[] mem = fc == 1 ? e2rom : code;
        byte erased = fc == 1 ? (byte)0x00 : (byte)0xFF;
        int a = f.Length > 9 ? f[8] << 8 | f[9] : 0;
        int len = f.Length > 11 ? f[10] << 8 | f[11] : 0;
        switch (sub)
        {
            case 0xF8:                              // reset: no reply
                return null;
            case 0xF9:                              // Read4Byte
                return WithSum(id);
            case 0xFA:                              // ReadFlash: 64 bytes from a
                return WithSum(Enumerable.Range(a, 64).Select(i => i < mem.Length ? mem[i] : erased).ToArray());
            case 0xFE:                              // erase the 512-byte sector f[8]
                if (f.Length < 9)
                    return new[] { Nack };
                Fill(mem, f[8] * 512, 512, erased);
                changed = true;
                return new[] { Ack };
            case 0xFD:                              // program: data, then their SUM8
                byte[] data = f.Skip(10).Take(f.Length - 11).ToArray();
                if (f.Length < 11 || Sum8(data) != f[f.Length - 1])
                    return new[] { Nack };
                Array.Copy(data, 0, mem, Math.Min(a, mem.Length), Math.Max(0, Math.Min(data.Length, mem.Length - a)));
                changed = true;
                return new[] { Ack };
            case 0xFC:                              // blank check
                return new[] { Enumerable.Range(a, len).All(i => i >= mem.Length || mem[i] == erased) ? Ack : Nack };
            case 0xFB:                              // checksum compare (16-bit sum)
                int sum = Enumerable.Range(a, len).Sum(i => i < mem.Length ? mem[i] : 0) & 0xFFFF;
                return new[] { f.Length > 13 && sum == (f[12] << 8 | f[13]) ? Ack : Nack };
        }
        return new[] { Nack };
    }

    private static byte[] WithSum(byte[] data)
    {
        return data.Concat(new[] { Sum8(data) }).ToArray();
    }

    private static byte Sum8(byte[] data)
    {
        return (byte)data.Sum(b => b);
    }

    /// <summary>
    /// CRC-8, polynomial 0x07, register starting at 0, MSB first, no reflection, no final XOR.
    /// </summary>
    private static byte Crc(byte[] data, int length)
    {
        byte crc = 0;
        for (int i = 0; i < length; i++)
            crc = Crc(crc, data[i]);
        return crc;
    }

    private static byte Crc(byte crc, byte b)
    {
        crc ^= b;
        for (int bit = 0; bit < 8; bit++)
            crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ 0x07 : crc << 1);
        return crc;
    }

    #region Image and dump

    /// <summary>
    /// Applies the image lines that are new or changed since the last reading.
    /// </summary>
    private static bool Load()
    {
        imageTime = File.GetLastWriteTimeUtc(image);
        string[] lines;
        try
        {
            lines = File.ReadAllLines(image);
        }
        catch (IOException)
        {
            return false;
        }
        Dictionary<string, string> now = new Dictionary<string, string>();
        bool changed = false;
        foreach (string raw in lines)
        {
            string line = raw.Split('#')[0].Trim();
            int colon = line.IndexOf(':');
            if (line.Length == 0 || colon < 0)
                continue;
            try
            {
                string[] left = line.Substring(0, colon).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                int[] num = left.Skip(1).Select(Hex).ToArray();
                string key = left[0] + string.Concat(num.Select(x => " " + x.ToString("X")));
                byte[] bytes = line.Substring(colon + 1).Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(s => (byte)Hex(s)).ToArray();
                string value = string.Join(" ", bytes.Select(b => b.ToString("X2")));
                now[key] = value;
                string old;
                if (loaded.TryGetValue(key, out old) && old == value)
                    continue;
                Apply(left[0], num, bytes);
                changed = true;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("chip: image line skipped: " + raw + " (" + e.Message + ")");
            }
        }
        loaded = now;
        return changed;
    }

    private static void Apply(string kind, int[] num, byte[] bytes)
    {
        switch (kind)
        {
            case "reg": reg[num[0]] = bytes; break;
            case "ctrl": ctrl[num[0]] = bytes; break;
            case "class": Put(cls[num[0]], num[1], bytes); break;
            case "sector": Put(sector[num[0] - 0x80], num[1], bytes); break;
            case "code": Put(code, num[0], bytes); break;
            case "e2rom": Put(e2rom, num[0], bytes); break;
            case "id": id = bytes; break;
            default: throw new FormatException("unknown kind");
        }
    }

    private static void Put(byte[] mem, int offset, byte[] bytes)
    {
        Array.Copy(bytes, 0, mem, offset, bytes.Length);
    }

    /// <summary>
    /// Writes the whole memory in image format (rows of 32 bytes that differ from the default),
    /// replacing the dump file in one rename so that a reader never sees half of it.
    /// </summary>
    private static void Dump()
    {
        if (dump == null)
            return;
        StringBuilder sb = new StringBuilder("# Memory of the chip stand-in (image format)\n");
        sb.Append("id: " + HexText(id, 0, id.Length) + "\n");
        for (int c = 0; c < 256; c++)
        {
            if (reg[c] != null)
                sb.AppendFormat("reg {0:X2}: {1}\n", c, HexText(reg[c], 0, reg[c].Length));
        }
        foreach (KeyValuePair<int, byte[]> a in ctrl.OrderBy(a => a.Key))
            sb.AppendFormat("ctrl {0:X4}: {1}\n", a.Key, HexText(a.Value, 0, a.Value.Length));
        for (int c = 0; c < 128; c++)
            Rows(sb, string.Format("class {0:X2} ", c), "X3", cls[c], 0x00);
        for (int c = 0; c < 128; c++)
            Rows(sb, string.Format("sector {0:X2} ", c + 0x80), "X3", sector[c], 0xFF);
        Rows(sb, "code ", "X4", code, 0xFF);
        Rows(sb, "e2rom ", "X3", e2rom, 0x00);
        File.WriteAllText(dump + ".tmp", sb.ToString());
        if (File.Exists(dump))
            File.Replace(dump + ".tmp", dump, null);
        else
            File.Move(dump + ".tmp", dump);
    }

    private static void Rows(StringBuilder sb, string name, string offsetFormat, byte[] mem, byte empty)
    {
        for (int off = 0; off < mem.Length; off += 32)
        {
            for (int i = off; i < off + 32; i++)
            {
                if (mem[i] != empty)
                {
                    sb.Append(name + off.ToString(offsetFormat) + ": " + HexText(mem, off, 32) + "\n");
                    break;
                }
            }
        }
    }

    private static string HexText(byte[] b, int offset, int length)
    {
        if (length == 0)
            return "";
        char[] text = new char[length * 3 - 1];
        for (int i = 0; i < length; i++)
        {
            text[3 * i] = "0123456789ABCDEF"[b[offset + i] >> 4];
            text[3 * i + 1] = "0123456789ABCDEF"[b[offset + i] & 15];
            if (i + 1 < length)
                text[3 * i + 2] = ' ';
        }
        return new string(text);
    }

    private static int Hex(string s)
    {
        return int.Parse(s, NumberStyles.HexNumber);
    }

    private static byte[] Filled(int length, byte value)
    {
        byte[] b = new byte[length];
        Fill(b, 0, length, value);
        return b;
    }

    private static void Fill(byte[] mem, int offset, int length, byte value)
    {
        for (int i = offset; i < offset + length && i < mem.Length; i++)
            mem[i] = value;
    }

    #endregion
}
