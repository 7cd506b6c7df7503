/*
 * Holds a 16-bit code plus eleven byte-sized fields, four of them reserved.
 */
using System;

namespace _GarlaRel {
    public struct Version {
        public Int16 Code;
        public TClock Clock;
        /// <summary>
        /// Raw Byte, unlike the enum-typed Clock, OneWire and Micro fields.
        /// </summary>
        public Byte Placa;
        public TOneWire OneWire;
        public Byte PowerVQ;
        public Byte PowerPolySwitch;
        public Byte TypePlaca;
        public TMicro Micro;
        public Byte Reservado8;
        public Byte Reservado9;
        public Byte Reservado10;
        public Byte Reservado11;
    };
}
