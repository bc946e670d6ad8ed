/*
 * An empty base class and a CANFlasher subclass that exposes a public uint-to-uint dictionary,
 * which nothing in this file fills.
 */
using FlasherDataModels;
using System.Collections.Generic;

namespace FenveZa
{
    public class FenveZa
    {
    }

    public class CANFlasher : FenveZa
    {
        public Dictionary<uint, uint> Hex_File_Dictionary = new Dictionary<uint, uint>();
    }
}
