/*
 * Holds one decoded meter value as a raw integer, a scale factor and unit text. Every displayed
 * number is Value × Multiplier formatted with N3, which gives three decimals with the current
 * culture's group separators.
 */
using System;

namespace PCComm.Helpers
{
    public class OmsValue
    {
        /// <summary>
        /// A default instance reads as 0 with units "error".
        /// </summary>
        public OmsValue()
        {
            Units = "error";
        }

        public OmsValue(string units, long value, double multiplier, string description, UnitsType type = UnitsType.Undefined)
        {
            Units = units;
            Value = value;
            Multiplier = multiplier;
            Description = description;
            Type = type;
        }
        public UnitsType Type { get; set; }

        public string Units { get; set; }
        public long Value { get; set; }
        public double Multiplier { get; set; }
        public string Description { get; set; }

        public double DoubleVal
        {
            get { return Value*Multiplier; }
        }

        public string StringWithUnits
        {
            get { return String.Format("{0} {1}", (Value*Multiplier).ToString("N3"), Units); }
        }
        /// <summary>
        /// Only the GJ and kJ types are accepted, and kJ is divided by 1,000,000 and labelled GJ.
        /// For example, Value 2500000 with Multiplier 1 gives "2.500 GJ" under a dot-decimal
        /// culture. Any other type, MWh included, throws.
        /// </summary>
        public string StringGJwithUnits()
        {
            if (Type == UnitsType.GJ)
            {
                return String.Format("{0} {1}", (Value * Multiplier).ToString("N3"), Units);
            }
            else if (Type == UnitsType.kJ)
            {
                return String.Format("{0} {1}", (Value * Multiplier / 1000000).ToString("N3"), "GJ");
            }
            else throw new ArgumentOutOfRangeException("Type");
        }
        /// <summary>
        /// Applies the same conversion as StringGJwithUnits, without the unit text.
        /// </summary>
        public string ToStringGJ()
        {
            if (Type == UnitsType.GJ)
            {
                return (Value * Multiplier).ToString("N3");
            }
            else if (Type == UnitsType.kJ)
            {
                return (Value * Multiplier / 1000000).ToString("N3");
            }
            else throw new ArgumentOutOfRangeException("Type");
        }

        public override string ToString()
        {
            return (Value * Multiplier).ToString("N3");
        }
    }

    /// <summary>
    /// Unit categories carried in OmsValue.Type; Undefined is the default 0.
    /// </summary>
    public enum UnitsType
    {
        Undefined,
        kJ,
        GJ,
        MWh,
        kWh,
        kJh,
        m3,
        lh,
        C,
        Seconds,
        Minutes,
        Hours,
        Days,
        Units,
        GJh,
        MW,
        W

    }

}
