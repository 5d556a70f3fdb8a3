/*
 * Defines the XML shape of an order's meter list for XmlSerializer. The MetersInOrder root element
 * carries orderid and schemaVersion attributes and one Meter child element per meter. Each Meter
 * holds identifiers, type information and an EncKeys element with a DEK string. Every class is a
 * plain container of private fields behind get/set properties, so reading or writing the XML only
 * maps elements and attributes onto these members, with no checks.
 */
using System;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace PCComm.Models {
    /// <summary>
    /// The root element is named after the class and has no namespace; IsNullable=false means a
    /// null root is not written as an xsi:nil element.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class MetersInOrder {
        
        private MetersInOrderMeter[] meterField;
        
        private string orderidField;
        
        private decimal schemaVersionField;
        
        /// <summary>
        /// Meter elements sit directly under the root with no wrapping element, and each becomes an
        /// array item in document order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Meter")]
        public MetersInOrderMeter[] Meter {
            get {
                return this.meterField;
            }
            set {
                this.meterField = value;
            }
        }
        
        /// <summary>
        /// Serialised as an XML attribute rather than a child element, as is schemaVersion.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string orderid {
            get {
                return this.orderidField;
            }
            set {
                this.orderidField = value;
            }
        }
        
        /// <summary>
        /// Parsed as a decimal, so a non-numeric attribute value makes deserialisation fail.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal schemaVersion {
            get {
                return this.schemaVersionField;
            }
            set {
                this.schemaVersionField = value;
            }
        }
    }

    /// <summary>
    /// Child elements are matched by property name, so renaming a property changes the XML it reads
    /// and writes.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MetersInOrderMeter {
        
        private uint meterNoField;
        
        private uint serialNoField;
        
        private MetersInOrderMeterEncKeys encKeysField;
        
        private string meterNameField;
        
        private string consumptionTypeField;
        
        private string configNoField;
        
        private object programNoField;
        
        private string typeNoField;
        
        private string vendorIdField;
        
        /// <summary>
        /// MeterNo and SerialNo are uint, so negative or non-numeric text makes deserialisation
        /// fail.
        /// </summary>
        public uint MeterNo {
            get {
                return this.meterNoField;
            }
            set {
                this.meterNoField = value;
            }
        }
        
        public uint SerialNo {
            get {
                return this.serialNoField;
            }
            set {
                this.serialNoField = value;
            }
        }
        
        public MetersInOrderMeterEncKeys EncKeys {
            get {
                return this.encKeysField;
            }
            set {
                this.encKeysField = value;
            }
        }
        
        public string MeterName {
            get {
                return this.meterNameField;
            }
            set {
                this.meterNameField = value;
            }
        }
        
        public string ConsumptionType {
            get {
                return this.consumptionTypeField;
            }
            set {
                this.consumptionTypeField = value;
            }
        }
        
        /// <summary>
        /// Held as text even though the serializer treats it as XML integer.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ConfigNo {
            get {
                return this.configNoField;
            }
            set {
                this.configNoField = value;
            }
        }
        
        /// <summary>
        /// Typed as object, so this class imposes no particular type on its content.
        /// </summary>
        public object ProgramNo {
            get {
                return this.programNoField;
            }
            set {
                this.programNoField = value;
            }
        }
        
        public string TypeNo {
            get {
                return this.typeNoField;
            }
            set {
                this.typeNoField = value;
            }
        }
        
        public string VendorId {
            get {
                return this.vendorIdField;
            }
            set {
                this.vendorIdField = value;
            }
        }
    }

    /// <summary>
    /// Wrapper class, so the DEK sits inside an EncKeys element within each Meter.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MetersInOrderMeterEncKeys {
        
        private string dEKField;
        
        /// <summary>
        /// Held as plain text; this class does not decode it.
        /// </summary>
        public string DEK {
            get {
                return this.dEKField;
            }
            set {
                this.dEKField = value;
            }
        }
    }
}
