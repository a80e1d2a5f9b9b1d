/*
 * Loads a temperature-to-resistance table from a comma-separated text file, checks it, and
 * converts between temperature, resistance and register values through a divider with a reference
 * resistor. UpdateTempTable must succeed before GetResi, GetTemperature, GetTempByReg and
 * GetRegByTemp return table values; until then they return -1, -100 or 0xFF. SetRref replaces the
 * default reference of 10000 used by the register formulas.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Fennovel.BP.DataStruct.DataList
{
    class Thermistor
    {
        private Dictionary<Int32, Int32> m_tempDict;
        public bool m_bValid;
        public bool m_RefSet;
        private Int32 m_nRref;

        public Thermistor()
        {
            m_tempDict = new Dictionary<int, int>();
            m_bValid = false;
            m_RefSet = false;
            m_nRref = 10000;
        }
        private Int32 GetIntFromString(string text)
        {
            Int32 nTemp = 0;

            // An unparsable field leaves nTemp at 0, so it reads as 0 rather than failing.
            Int32.TryParse(text, out nTemp);

            return nTemp;
        }

        // Load table from file
        private Dictionary<Int32, Int32> GetFileDict(StreamReader reader)
        {
            Dictionary<Int32, Int32> dict = new Dictionary<Int32, Int32>();
            string[] lines = reader.ReadToEnd().Split(new char[] { '\n' });

            // Lines without a comma are skipped and only the first two fields are read.
            var keylist = from str in lines
                          where str.IndexOf(',') != -1
                          let values = str.Split(new char[] { ',' })
                          select new { key = GetIntFromString(values[0]), value = GetIntFromString(values[1]) };

            // On a duplicate temperature the first line wins.
            keylist.ToList().ForEach(d => { if (!dict.ContainsKey(d.key)) dict.Add(d.key, d.value); });

            return dict;
        }

        // Check table is valid or not
        public bool UpdateTempTable(string strFileName)
        {
            // Cleared first so any early return leaves the table marked invalid.
            m_bValid = false;

            // Open file
            string filePath = Application.StartupPath + @"\Thermistor\" + strFileName + ".txt";
            StreamReader filereader = null;

            try
            {
                filereader = new StreamReader(filePath);
                m_tempDict = GetFileDict(filereader);
            }
            catch
            {
                return m_bValid;
            }
            finally
            {
                if (filereader != null)
                    filereader.Dispose();
            }

            // table has to be continue
            int startTemp = -40;
            // Keys must run -40, -39, -38 and so on in file order with no gaps, and each
            // resistance must be no greater than the one before. An empty file never enters the
            // loop and is marked valid.
            int tempResi = m_tempDict.FirstOrDefault().Value;

            // table has to be continue
            foreach (KeyValuePair<Int32, Int32> pair in m_tempDict)
            {
                // table has to follow temperature order
                if (tempResi < pair.Value)
                    return m_bValid;

                // table has to be continue
                if (pair.Key != startTemp)
                    return m_bValid;

                tempResi = pair.Value;
                startTemp++;
            }

            // all pass
            m_bValid = true;
            return m_bValid;
        }

        // Get Resistor value for specific temperature
        // return -1 if fail
        public int GetResi(int nTemp)
        {
            // Temperatures outside -40..100 are refused even if the table covers them.
            if (!m_bValid || nTemp < -40 || nTemp > 100)
                return -1;

            if (m_tempDict.ContainsKey(nTemp))
                return m_tempDict.FirstOrDefault(q => q.Key == nTemp).Value;
            else
                return -1;

        }

        // get temperature by resistor value
        // return -100 if fail
        public int GetTemperature(int nRx)
        {
            if (!m_bValid)
                return -100;

            // Walks from the highest temperature down and returns the first whose resistance is at
            // least nRx. With 25→10000 and 26→9600, nRx 9800 gives 25.
            foreach (KeyValuePair<int, int> pair in m_tempDict.Reverse<KeyValuePair<int, int>>())
            {
                if (nRx <= pair.Value)
                {
                    return pair.Key;
                }
            }

            // Resistor value not found in table
            return -100;
        }

        public void SetRref(int nRref)
        {
            m_nRref = nRref;
            m_RefSet = true;
        }

        public int GetResiByReg(byte Reg)
        {
            // Divider on an 8-bit scale: Reg 128 with Rref 10000 gives 128*10000/128 = 10000.
            return Reg * m_nRref / (256 - Reg);
        }

        // return custom temperature -100 if fail using GetTemperature
        public int GetTempByReg(int nRegValue)
        {
            if (!m_bValid)
                return -100;

            // Uses a 512 scale, so nRegValue 256 with Rref 10000 gives 10000.
            int nRx = nRegValue * m_nRref / (512 - nRegValue);
            return GetTemperature(nRx);
        }


        public byte GetRegByResi(int nRx)
        {
            // Inverse of GetResiByReg: nRx 10000 with Rref 10000 gives 256*10000/20000 = 128,
            // truncated by the byte cast.
            return (byte)(256 * nRx / (nRx + m_nRref));
        }

        // return RegisterValue/255 if fail using GetRegByResi
        public byte GetRegByTemp(int nTemp)
        {
            int nResi = GetResi(nTemp);

            // Resistor value not found in table
            if (nResi == -1)
            {
                // Returned for an invalid table or a temperature not found.
                return 0xFF;
            }

            return GetRegByResi(nResi);
        }
    }
}
