/*
 * Enumerates twenty-two property kinds with explicit values from 0 to 21. Most are named after
 * System types, while Xml and Binary are not.
 */
using System;
namespace Zendenia.CodeGenerator
{
    public enum PropertyType
    {
        /// <summary>
        /// Unknown takes 0, so an unset PropertyType field reads as Unknown.
        /// </summary>
        Unknown = 0,
        Boolean = 1,
        Char = 2,
        DateTime = 3,
        DateTimeOffset = 4,
        Decimal = 5,
        Double = 6,
        Byte = 7,
        Int16 = 8,
        Int32 = 9,
        Int64 = 10,
        Object = 11,
        SByte = 12,
        Single = 13,
        String = 14,
        TimeSpan = 15,
        UInt16 = 16,
        UInt32 = 17,
        UInt64 = 18,
        Xml = 19,
        Guid = 20,
        Binary = 21
    }
}
