/*
 * Holds one flag bit's display state: the name, colour and 0 or 1 value that a grid cell shows.
 * setBitState sets all three together from a bool, so they always agree. The constructor calls it
 * with false, so every new bit starts cleared, or reserved.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Fennovel.BP.DataStruct
{
    class FlagBitStruct
    {
        private const string bitName_Reserved = ("-");

        private static readonly Color nonselectedColor = Color.LightGreen;
        private static readonly Color selectedColor = Color.PaleVioletRed;
        private static readonly Color reservedColor = Color.LightGray;

        public readonly int bitIndex;

        private string bitName;
        private readonly string bitName_Set;
        private readonly string bitName_Clr;

        private Color bitColor;

        private readonly FlagBitState bitFlagState;

        private int value;

        public void setBitState(bool value)
        {
            // Any state other than Reserved falls through to the set and clear branch below, just
            // as Normal does.
            switch(this.bitFlagState)
            {
                case FlagBitState.Normal:
                    break;
                // A reserved bit ignores the argument and always shows "-" in grey with value 0.
                case FlagBitState.Reserved:
                    this.bitColor = reservedColor;
                    this.value = 0;
                    this.bitName = bitName_Reserved;
                    return;
                default:
                    break;
            }
            

            // A set bit gets its set name in pale violet red and value 1; a clear bit gets its
            // clear name in light green and value 0.
            if (value)
            {
                this.bitColor = selectedColor;
                this.value = 1;
                this.bitName = this.bitName_Set;
            }
            else
            {
                this.bitColor = nonselectedColor;
                this.value = 0;
                this.bitName = this.bitName_Clr;
            }
        }

        public string getBitName()
        {
            return this.bitName;
        }

        public int getBitValue()
        {
            return value;
        }

        public Color getBitColor()
        {
            return this.bitColor;
        }

        #region Constructor
        public FlagBitStruct(string bitName_Set, string bitName_Clr, int bitIndex, FlagBitState bitState)
        {
            this.bitName_Set = bitName_Set;
            this.bitName_Clr = bitName_Clr;
            this.bitIndex = bitIndex;
            this.bitFlagState = bitState;

            setBitState(false);
        }
        #endregion

        #region CreateFunctions


        /// <summary>
        /// One name serves for both set and clear, so only the colour shows the state.
        /// </summary>
        public static FlagBitStruct Create(int bitIndex, string bitName)
        {
            return new FlagBitStruct(bitName, bitName, bitIndex, FlagBitState.Normal);
        }

        public static FlagBitStruct Create(int bitIndex, string bitName_Set, string bitName_Clr)
        {
            return new FlagBitStruct(bitName_Set, bitName_Clr, bitIndex, FlagBitState.Normal);
        }

        public static FlagBitStruct Create(int bitIndex, string bitName_Set, string bitName_Clr, FlagBitState bitState)
        {
            return new FlagBitStruct(bitName_Set, bitName_Clr, bitIndex, bitState);
        }
        #endregion


    }
}
