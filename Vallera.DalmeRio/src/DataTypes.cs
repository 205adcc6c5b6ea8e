using System;


namespace Vallera.DalmeRio
{
    /// <summary>
    /// 資料格式
    /// </summary>
    public enum DataTypes
    {
        None = 0,
        /// <summary>
        /// The low bits give the width class and 0x80 marks a signed variant. For example, Int =
        /// 0x03 | 0x80 = 0x83.
        /// </summary>
        Bit = 0x01,			// 1 bit
        Byte = 0x02,		// 8 bit
        Char = Byte | 0x80, // 8 bit signed
        Word = 0x03,		// 16 bit
        Int = Word | 0x80,	// 16 bit signed
        DWord = 0x04,		// 32 bit
        Long = DWord | 0x80,// 32 bit signed
        /// <summary>
        /// Float shares 0x85 with the signed DWord pattern plus one.
        /// </summary>
        Float= 0x85,		// float
        String = 0x0F,		// string
        /// <summary>
        /// The sign mark of the signed variants (Char, Int, Long).
        /// </summary>
        Signed = 0x80,
        /// <summary>
        /// Codes of variable kinds the checkers refuse for some components (array and time
        /// variables); no width class uses them.
        /// </summary>
        Array = 0x40,
        Time = 0x10,
        /// <summary>
        /// A variable that refers to another one; the recipe functions refuse it as their data
        /// source.
        /// </summary>
        REFFERENCE = 0x20
    }
}
