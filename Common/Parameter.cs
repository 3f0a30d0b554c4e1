using System;
using System.Text;

using System.Xml.Serialization;

namespace Common
{
    ///
    /// In order to make XML Serialization, these class is not bee templated
    ///   - [System.Xml.Serialization.XmlIgnore] will not work with virtual property
    ///   - use [XmlElement("ParameterValue")] to replace 'virtual XmlIgnore'
    ///
    public class Parameter
    {
        #region "Event/Delegate"
        ///
        /// Summary:
        ///		Handler for ParameterChangeArgs.
        ///
        /// Member:
        ///		ParameterBeforeChange, ParameterAfterChange: Event with argument.
        ///
        public event ParameterChangeHandler ParameterBeforeChange;
        /// <summary>
        /// Value goes through the change events. RawValue is the stored form used by XML and
        /// ToString.
        /// </summary>
        public event ParameterChangeHandler ParameterAfterChange;
        #endregion
        #region "Operator"
        ///
        /// Summary:
        ///		Function to store rely native paramter value
        ///
        /// Member
        ///		xml_parameter: Native Value
        ///
        /// used by XmlSerializer
        [XmlElement("ParameterValue")]
        public string RawValue { get; set; }
        #endregion
        #region "Constructor"
        ///
        /// Constructors
        ///
        public Parameter()
            : this(string.Empty)
        { return; }
        public Parameter(string value)
        {
            // DefaultValue is the starting value. SettingsManager skips saving values still equal
            // to it.
            DefaultValue = value;
            RawValue = value;
            return;
        }

        public string DefaultValue { get; set; }
        #endregion
        #region "value"
        ///
        /// Summary:
        ///		Getter/Setter for value.
        ///
        /// Notes:
        ///		virtual property.
        [XmlIgnore()]
        public virtual string Value
        {
            ///
            /// getter
            ///
            get { return RawValue; }

            ///
            /// setter (and event triggerd)
            ///
            set
            {
                // Setting an equal value raises no events.
                if (!string.Equals(RawValue, value))
                {
                    // The key is unknown at this level, so Key is always null here.
                    ParameterChangeArgs e = new ParameterChangeArgs(null, RawValue, value);

                    if (ParameterBeforeChange != null)
                        ParameterBeforeChange(this, e);

                    RawValue = e.Value;

                    if (ParameterAfterChange != null)
                        ParameterAfterChange(this, e);
                }
            }
        }
        #endregion
        #region "Function"
        ///
        /// Summary:
        ///		Override the ToString() operator.
        ///
        public override string ToString() { return RawValue; }
        #endregion
    }

    public class EncryptedParameter : Parameter
    {
        #region "Data"
        private Encryption encryption_;
        #endregion
        #region "Constructors"
        /// <summary>
        /// constructor which allows the storage of unencrypted data,
        /// the class will keep it encrypted internally to make it
        /// harder to get at.
        /// </summary>
        /// <param name="value">value to store</param>
        public EncryptedParameter() : this(string.Empty) { }
        public EncryptedParameter(string value) : this(value, "default_password") { }
        public EncryptedParameter(string value, string password)
        {
            // encryption_ must exist before Value is assigned, because the overridden setter
            // encrypts through it. The base constructor sets RawValue directly, so it never
            // reaches that setter.
            encryption_ = new Encryption(password);

            // DefaultValue stays plain text while RawValue holds the encrypted form.
            DefaultValue = value;
            Value = value;

            return;
        }
        #endregion
        #region "Encoding & Decoding"
        /// <summary>
        /// Override the property to peform encryption/decryption
        /// when values are set or returned.
        /// </summary>
        public override string Value
        {
            get
            {
                // Null or empty stored values are returned without decrypting, which mirrors the
                // setter below.
                return !string.IsNullOrEmpty(base.Value) ? encryption_.Decrypt(base.Value) : base.Value;
            }

            set
            {
                // An empty value is stored as is, unencrypted.
                if (!string.IsNullOrEmpty(value))
                    base.Value = encryption_.Encrypt(value);
                else
                    base.Value = value;
            }
        }
        #endregion
    }
}
