/*
 * Codes for input value kinds; Int is an alias of Number, so both equal 1.
 */
using System;

namespace ZenbeNia.ControlLib
{
    public enum InputTypes
    {
        String = 0,
        Number = 1,
        Int = Number,
        UInt16 = 10,
        UInt32 = 11,
        UInt64 = 12,
        Int16 = 20,
        Int32 = 21,
        Int64 = 22,
        Double = 23,
        Decimal = 24,
        Money = 25
    }
}
