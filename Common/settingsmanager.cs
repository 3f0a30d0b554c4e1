/*
 * Keeps named Parameter objects in one dictionary and offers two formats for them: a "key=value;"
 * string (Set and ToString) and XML through IXmlSerializable (ReadXml and WriteXml). Both formats
 * leave out parameters still equal to their default and carry the raw stored text, so encrypted
 * values stay encrypted. Save and load resolve a per-executable file under a Settings folder. Load
 * reads the file into a new manager and then copies its string form into this one.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;


namespace Common
{
	public class SettingsManager : IXmlSerializable
	{
		///
		/// Defining the Interface need by XML Serialize
		///
		public XmlSchema GetSchema() { return null; }

		/// <summary>
		/// Expects Parameters holding Parameter elements, each with a Key and a Value. An empty
		/// root element is consumed and nothing changes.
		/// </summary>
		public void ReadXml(XmlReader reader)
		{

			bool isEmpty = reader.IsEmptyElement;
			reader.Read();
			if (isEmpty) return;

			reader.ReadStartElement("Parameters");

			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.ReadStartElement("Parameter");

				reader.ReadStartElement("Key");
				string key = reader.ReadString();
				reader.ReadEndElement();

				reader.ReadStartElement("Value");
				// Keys not yet registered are added as plain parameters with an empty default.
				if (!parameters_.ContainsKey(key))
					Add(key, string.Empty);
				// Writes RawValue directly, so no change events fire while loading.
				parameters_[key].RawValue = reader.ReadString();
				reader.ReadEndElement();

				reader.ReadEndElement();

				// Skips whitespace so the loop test sees the next Parameter or the closing
				// Parameters tag.
				reader.MoveToContent();
			}

			reader.ReadEndElement();
		}

		public void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement("Parameters");

			foreach (string key in parameters_.Keys)
			{
				// Compares the readable values, so a parameter left at its default is not written.
				// For encrypted ones, both sides are plain text.
				if (parameters_[key].Value == parameters_[key].DefaultValue)
					continue;

				writer.WriteStartElement("Parameter");

				writer.WriteStartElement("Key");
				writer.WriteValue(key);
				writer.WriteEndElement();

				writer.WriteStartElement("Value");

				if (parameters_[key] is EncryptedParameter)
				{
					// Only marks the element; ReadXml reads the inner text the same way either
					// way.
					writer.WriteStartAttribute("Type");
					writer.WriteValue("Encrypted");
					writer.WriteEndAttribute();
				}
				writer.WriteValue(parameters_[key].RawValue);
				writer.WriteEndElement();

				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}

		private Dictionary<string, Parameter> parameters_;

		public SettingsManager()
		{
			parameters_ = new Dictionary<string, Parameter>();
			return;
		}

		/// <summary>
		/// Registers every key from the string with an empty default and then assigns the values.
		/// So "a=1;b=2" gives a=1 and b=2, and both are non-default.
		/// </summary>
		public SettingsManager(string parameters) : this()
		{
			foreach (string parameter in parameters.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
			{
				string[] splits = parameter.Split("=".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
				Add(splits[0]);
			}

			Set(parameters);
			return;
		}

		[XmlIgnore]
		public Dictionary<string, Parameter>.KeyCollection Keys
		{
			get { return parameters_.Keys; }
		}

		public void Set(string parameters) { Set(parameters, false); }
		public void Set(string parameters, bool add_missing)
		{
			if (!string.IsNullOrEmpty(parameters))
				foreach (string parameter in parameters.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
				{
					// Empty pieces are dropped, so "a=" gives just ["a"] and an empty value, and
					// "a=b=c" keeps only "b".
					string[] splits = parameter.Split("=".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
					// Without add_missing, unknown keys are ignored.
					if( add_missing && !parameters_.ContainsKey(splits[0]))
						Add(splits[0]);
					if (parameters_.ContainsKey(splits[0]))
						parameters_[splits[0]].RawValue = splits.Length > 1 ? splits[1] : string.Empty;
				}

			return;
		}

		public override string ToString()
		{
			string temp = string.Empty;
			// Omits parameters whose readable value equals the default, so a manager with only
			// defaults returns "".
			foreach (KeyValuePair<string, Parameter> pKeyValue in parameters_ )
				if (pKeyValue.Value.Value != pKeyValue.Value.DefaultValue)
					temp += string.Format("{0}={1};", pKeyValue.Key, pKeyValue.Value.ToString());

			return temp;
		}

		#region "Event"
		///
		/// Define Event
		///
		public event ParameterChangeHandler ParameterBeforeChange;
		public event ParameterChangeHandler ParameterAfterChange;
		#endregion
		#region "operator"
		///
		/// Define operator
		///
		public virtual string this[string key]
		{
			///
			/// getter
			///
			get
			{
				// An unknown key reads as null.
				if (parameters_.ContainsKey(key))
					return parameters_[key].Value;
				return null;
			}

			///
			/// setter (and event triggerd)
			///

			set
			{
				// Setting an unknown key, or the current value, does nothing and fires no events.
				if (parameters_.ContainsKey(key) && !string.Equals(parameters_[key].Value, value))
				{
					// Key and Value have private setters, so handlers cannot redirect the
					// assignment; only OldValue can be changed.
					ParameterChangeArgs e = new ParameterChangeArgs(key, parameters_[key].Value, value);

					if (ParameterBeforeChange != null)
						ParameterBeforeChange(this, e);

					// Goes through Parameter.Value, so encryption applies and the parameter's own
					// events fire between this manager's two events.
					parameters_[e.Key].Value = e.Value;

					if (ParameterAfterChange != null)
						ParameterAfterChange(this, e);
				}
			}
		}
		#endregion
		#region "Parameter"
		public void Add(string key, Parameter parameter)
		{
			// Adding an existing key replaces its Parameter object.
			if (!parameters_.ContainsKey(key))
				parameters_.Add(key, parameter);
			else
				parameters_[key] = parameter;

			return;
		}

		public void Add(string key) { Add(key, ""); }
		public void Add(string key, string value) { Add(key, value, false); }
		public void Add(string key, bool encrypt) { Add(key, "", encrypt); }
		public void Add(string key, string value, bool encrypt) { Add(key, value, encrypt, ""); }
		public void Add(string key, bool encrypt, string password) { Add(key, "", encrypt, password); }
		public void Add(string key, string value, bool encrypt, string password)
		{
			if (encrypt)
				Add(key, new EncryptedParameter(value, password));
			else
				Add(key, new Parameter(value));

			return;
		}
		#endregion
		#region "Serialize/Deserialization"
		///
		/// To make this one wok with Serializer.cs, use the access key as following
		///
		/// Member:
		///		global/_settings_name
		///
		public string SettingsFilename(bool global, string settings_name)
		{
			// Defaults to the runtime type name, so each subclass gets its own file.
			if (string.IsNullOrEmpty(settings_name))
				settings_name = this.GetType().Name;

			FileInfo file_info = new FileInfo(AssemblyHelper.GetExeLocation());
			string path = string.Empty;
			if (global)
			{
				string basepath = AssemblyHelper.GetBasePath();
				// Global: basepath\Settings\Tool.Prefs.xml for Tool.exe and settings name "Prefs".
				path = string.Format(@"{0}\Settings\{1}.{2}.xml",
					basepath,
					file_info.Name.Substring(0, file_info.Name.Length - file_info.Extension.Length),
					settings_name);
			}
			else
			{
				string personalpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
				// Per user: the full exe path without its extension and with colons removed, so
				// C:\App\Tool.exe gives Documents\Settings\C\App\Tool.Prefs.xml.
				path = string.Format(@"{0}\Settings\{1}.{2}.xml",
					personalpath,
					file_info.FullName.Substring(0, file_info.FullName.Length - file_info.Extension.Length).Replace(":",string.Empty),
					settings_name);
			}

			return path;
		}

		public bool SettingsExists(bool global, string settings_name)
		{
			return File.Exists(SettingsFilename(global, settings_name));
		}


		public virtual bool SaveSettings(bool global, string settings_name)
		{
			string filename = SettingsFilename(global, settings_name);
			// Creates the folder only when the file is missing, since an existing file means the
			// folder exists.
			if (!File.Exists(filename)) {
				FileInfo info = new FileInfo(filename);
				Directory.CreateDirectory(info.DirectoryName);
			}
			return Serializer.Serialize(this, filename);
		}

		public virtual void LoadSettings(bool global,string settings_name, bool add_missing)
		{
			// Passes the file's contents through the string form, so parameters at their default
			// in the file are not applied.
			Set(Serializer.Deserialize<SettingsManager>(this, SettingsFilename(global, settings_name)).ToString(), add_missing);
			return;
		}

		public virtual bool ValidateParameter(Common.Controls.SettingsControl sc)
		{ return true; }
		#endregion
	}

	///
	/// Summary
	///		When Value changed, this arg will send alone with trigger
	///		User can modify OldValue to successfully finished the job
	///
	public class ParameterChangeArgs : EventArgs
	{
		public string Key { get; private set; }
		public string Value { get; private set; }
		/// <summary>
		/// The only property that can change after construction.
		/// </summary>
		public string OldValue { get; set; }

		public ParameterChangeArgs(string key, string old_value, string new_value)
		{
			this.Key = key;
			this.Value = new_value;
			this.OldValue = old_value;
		}
	}
}
