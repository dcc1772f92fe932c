/*
 * Contract for an imperial length: a 16-bit value, its text, and its feet and inches parts.
 */
using System;

namespace Infrastructure.Common.Interfaces
{
    public interface IImperialUnit
    {
        UInt16 Value { get; set; }
        string Text { get; set; }
        int Feet { get; set; }
        int Inches { get; set; }
    }
}
