using System;

namespace Vallera.DalmeRio.Property
{
    public enum Directions : int
    {
        Right = 0,
        Up = 1,
        Left = 2,
        Down = 3,
    }

    public enum GlistenSpeed : int
    {
        Nothing = 0,
        Quick = 1,
        Middle = 2,
        Slow = 3,
    }

    public enum KeyboardAction : int
    {
        Default = 0,
        Window = 1,
        Hide = 2,
    }

    public enum PenStyle : int
    {
        Nothing = 0,
        Solid = 1,
    }

    public enum SizeModes : int
    {
        Normal = 0,
        Stretch = 1,
    }

    /// <summary>
    /// Starts at 1, so the value 0 is not one of the formats.
    /// </summary>
    public enum StateFormats : int
    {
        Boolean = 1,
        BitIndex = 2,
        Value = 3,
    }

    /// <summary>
    /// Bit flags that can be combined. All is 255, NoFloat is 127 (All without Float), Unsigned is
    /// 43 (Bit, Byte, Word and DWord), and Sign is 212 (Char, Int, Long and Float).
    /// </summary>
    public enum SupportDataTypes : int
    {
        None = 0,
        Bit = 1,
        Byte = 2,
        Char = 4,
        Word = 8,
        Int = 16,
        DWord = 32,
        Long = 64,
        Float = 128,
        All = 255,
        NoFloat = 127,
        Unsigned = 43,
        Sign = 212,
        /// <summary>Bit (the name SetValueFunction uses).</summary>
        Digital = 1,
        /// <summary>All integer types: Byte, Char, Word, Int, DWord and Long.</summary>
        Integer = 126,
        /// <summary>The integer types, as JogFunction names them.</summary>
        Type0126 = 126,
        /// <summary>Strings; outside All, which covers the numeric types only.</summary>
        Text = 256,
    }

    public enum TagType : int
    {
        Variable = 1,
        Constant = 2,
    }
}
