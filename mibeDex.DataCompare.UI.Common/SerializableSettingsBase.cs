/*
 * Keeps a fixed list of named settings in memory and round-trips them through a small XML
 * document, held either in an isolated storage file or in a caller's stream. A subclass supplies
 * the names, writes defaults in Init through SetValue, and reads values back with the typed
 * getters, which find a name's position in settingNames. Save and Load raise events around the
 * private writer and reader; failures go to the optional ErrorLog and come back as false.
 */
using System;
using System.Collections.Specialized;
using System.IO.IsolatedStorage;
using System.Xml;
using mibeDex.DataCompare.UI.Common.Resources.Text;
using mibeDex.DataCompare.Core;

namespace mibeDex.DataCompare.UI.Common
{
	public abstract class SerializableSettingsBase
	{
		private const string SETTING_ELEMENT = "setting";
		private const string SETTING_NAME_ELEMENT = "name";
		private const string SETTING_VALUE_ELEMENT = "value";

		protected string name;
		protected string settingFile;
		/// <summary>
		/// Parallel arrays: the value for settingNames[i] lives at settingValues[i], and both keep
		/// the constructor's length.
		/// </summary>
		protected string[] settingNames;
		protected object[] settingValues;
		protected ErrorLog errorLog;

		public event EventHandler<EventArgs> Saving;
		public event EventHandler<EventArgs> Saved;
		public event EventHandler<EventArgs> Loading;
		public event EventHandler<EventArgs> Loaded;

		protected SerializableSettingsBase(string name, string settingFile, string[] settingNames, ErrorLog errorLog)
		{
			this.name = name;
			this.settingFile = settingFile;
			this.settingNames = settingNames;
			settingValues = new Object[this.settingNames.Length];
			this.errorLog = errorLog;
			// Init runs here, before the subclass constructor body, to write defaults through
			// SetValue.
			Init();
		}

		private int GetValueIndex(string name)
		{
			for (int i = 0; i < settingNames.Length; i++)
			{
				// Linear search; with duplicate names the first wins, and -1 means the name was
				// never declared.
				if (StringHelper.Compare(settingNames[i], name) == 0) return i;
			}
			return -1;
		}

		private IsolatedStorageFile GetIsoFile()
		{
			return IsolatedStorageFile.GetUserStoreForDomain();
		}

		private IsolatedStorageFileStream GetIsoReader()
		{
			try
			{
				IsolatedStorageFile isoFile = GetIsoFile();
				if (isoFile != null)
					return new IsolatedStorageFileStream(settingFile, System.IO.FileMode.Open,
									System.IO.FileAccess.Read, System.IO.FileShare.Read, isoFile);
				else
					return null;
			}
			catch (Exception ex)
			{
				// Any failure to open, such as a missing file, is logged and returned as null.
				if (errorLog != null) errorLog.Write(ex);
				return null;
			}
		}

		private IsolatedStorageFileStream GetIsoWriter()
		{
			try
			{
				IsolatedStorageFile isoFile = GetIsoFile();
				// FileMode.Create replaces an existing file, so each save writes the whole set
				// afresh.
				if (isoFile != null)
					return new IsolatedStorageFileStream(settingFile, System.IO.FileMode.Create,
									System.IO.FileAccess.Write, System.IO.FileShare.Write, isoFile);
				else
					return null;
			}
			catch (Exception ex)
			{
				if (errorLog != null) errorLog.Write(ex);
				return null;
			}
		}

		private bool SaveInternal(System.IO.Stream stream)
		{
			XmlWriter writer = null;
			try
			{
				//Use the XmlWriter for better performance.
				XmlWriterSettings xmlSettings = new XmlWriterSettings();
				xmlSettings.Indent = true;
				writer = XmlWriter.Create(stream, xmlSettings);

				writer.WriteStartDocument(true);
				// The root element takes the name field and holds one setting element per declared
				// name, each with a name child and a value child.
				writer.WriteStartElement(name);
				for (int i = 0; i < settingNames.Length; i++)
				{
					writer.WriteStartElement(SETTING_ELEMENT);
					writer.WriteElementString(SETTING_NAME_ELEMENT, settingNames[i]);
					// ToString turns a bool into True or False and an int into digits; a null slot
					// throws here, which is logged and makes the save return false.
					writer.WriteElementString(SETTING_VALUE_ELEMENT, settingValues[i].ToString());
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				writer.WriteEndDocument();
				writer.Flush();

				return true;
			}
			catch (Exception ex)
			{
				if (errorLog != null) errorLog.Write(ex);
				return false;
			}
			finally
			{
				// Closing the XmlWriter leaves the underlying stream open by default, so callers
				// close their own streams.
				if (writer != null) writer.Close();
			}
		}

		private bool LoadInternal(System.IO.Stream stream)
		{
			XmlReader reader = null;
			string settingName, settingValue;
			// This local shadows the field: pairs gather here and are copied over only after the
			// whole document parses, so a failed load leaves current values untouched.
			NameValueCollection settingValues = new NameValueCollection();

			try
			{
				//Use the XmlReader for better performance.
				XmlReaderSettings xmlSettings = new XmlReaderSettings();
				xmlSettings.IgnoreWhitespace = true;
				reader = XmlReader.Create(stream, xmlSettings);

				while (reader.Read())
				{
					if (!reader.IsEmptyElement && reader.IsStartElement() &&
						StringHelper.Compare(reader.Name, SETTING_ELEMENT) == 0)
					{
						// If the first child of setting is not a name element, that setting is
						// skipped without an error.
						reader.Read();
						if (StringHelper.Compare(reader.Name, SETTING_NAME_ELEMENT) == 0)
						{
							settingName = reader.ReadString();

							// After ReadString the next Read must land on the value element, or
							// the load aborts as mismatched.
							reader.Read();
							if (StringHelper.Compare(reader.Name, SETTING_VALUE_ELEMENT) == 0)
							{
								settingValue = reader.ReadString();
								// Repeats of a key are kept, and the indexer below joins them with
								// commas, so values 1 and 2 for one name come back as 1,2.
								settingValues.Add(settingName, settingValue);
							}
							else
							{
								if(errorLog != null)
									errorLog.Write(TextResource.SETTING_FAILED_MISMATCHING_NAME_VALUE);
								return false;
							}
						}
					}
				}

				for (int i = 0; i < this.settingNames.Length; i++)
				{
					settingValue = settingValues[this.settingNames[i]];
					// Declared names missing from the document keep their values, undeclared names
					// are dropped, and each loaded value is stored as a string.
					if (settingValue != null) this.settingValues[i] = settingValue;
				}

				return true;
			}
			catch (Exception ex)
			{
				if (errorLog != null) errorLog.Write(ex);
				return false;
			}
			finally
			{
				if (reader != null) reader.Close();
			}
		}

		protected abstract void Init();

		private void OnSaving()
		{
			if (Saving != null)
				Saving(this, new EventArgs());
		}

		private void OnSaved()
		{
			if (Saved != null)
				Saved(this, new EventArgs());
		}

		private void OnLoading()
		{
			if (Loading != null)
				Loading(this, new EventArgs());
		}

		private void OnLoaded()
		{
			if (Loaded != null)
				Loaded(this, new EventArgs());
		}

		protected string GetString(string name)
		{
			int index = GetValueIndex(name);
			if (index == -1) return string.Empty;
			// The slot must hold a string or null; a value stored by a non-string SetValue
			// overload makes this cast throw.
			return (string)this.settingValues[index];
		}

		protected bool GetBoolean(string name)
		{
			int index = GetValueIndex(name);
			if (index == -1) return false;
			// Convert parses the strings Load leaves, so True gives true and 42 gives 42; a null
			// slot gives false or 0, and unparsable text throws.
			return Convert.ToBoolean(settingValues[index]);
		}

		protected int GetInt32(string name)
		{
			int index = GetValueIndex(name);
			if (index == -1) return 0;
			return Convert.ToInt32(settingValues[index]);
		}
		
		protected uint GetUInt32(string name)
		{
			int index = GetValueIndex(name);
			if (index == -1) return 0;
			return Convert.ToUInt32(settingValues[index]);
		}

		protected byte GetByte(string name)
		{
			int index = GetValueIndex(name);
			if (index == -1) return 0;
			return Convert.ToByte(settingValues[index]);
		}

		protected void SetValue(string name, string value)
		{
			int index = GetValueIndex(name);
			// Undeclared names are ignored silently.
			if (index == -1) return;
			settingValues[index] = value;
		}

		protected void SetValue(string name, bool value)
		{
			int index = GetValueIndex(name);
			if (index == -1) return;
			settingValues[index] = value;
		}

		protected void SetValue(string name, int value)
		{
			int index = GetValueIndex(name);
			if (index == -1) return;
			settingValues[index] = value;
		}

		protected void SetValue(string name, uint value)
		{
			int index = GetValueIndex(name);
			if (index == -1) return;
			settingValues[index] = value;
		}

		protected void SetValue(string name, byte value)
		{
			int index = GetValueIndex(name);
			if (index == -1) return;
			settingValues[index] = value;
		}

		public bool SettingExistsInIso()
		{
			try
			{
				IsolatedStorageFile isoFile = GetIsoFile();
				// settingFile serves as the search pattern, and any exception counts as no file.
				string[] fileNames = isoFile.GetFileNames(settingFile);
				if ((fileNames == null) || (fileNames.Length == 0)) return false;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public void RestoreDefault()
		{
			// A fresh array clears every value before Init writes defaults again; slots Init skips
			// stay null.
			this.settingValues = new Object[this.settingValues.Length];
			Init();
		}

		public bool Save()
		{
			IsolatedStorageFileStream isoWriter = null;

			OnSaving();

			isoWriter = GetIsoWriter();
			if (isoWriter == null) return false;

			//Using XmlWriter doc, XmlWriterSettings and SaveInternal
			bool saved = SaveInternal(isoWriter);
			if (isoWriter != null) isoWriter.Close();

			// Saved fires whether or not SaveInternal succeeded; only the return value tells
			// which, and an unopenable file ends the call before Saved.
			OnSaved();
			return saved;
		}

		public bool Save(System.IO.Stream stream)
		{
			OnSaving();
			bool saved = SaveInternal(stream);
			OnSaved();
			return saved;
		}

		public bool Load()
		{
			// With no stored file Load returns true and raises no events, keeping Init's defaults.
			IsolatedStorageFileStream isoReader = null;
			
			//Use default settings if not saved.
			if (!SettingExistsInIso()) return true;

			OnLoading();

			//Using XmlReader doc, XmlReaderSettings and LoadInternal
			isoReader = GetIsoReader();
			if (isoReader == null) return false;

			bool loaded = LoadInternal(isoReader);
			if (isoReader != null) isoReader.Close();

			OnLoaded();
			return loaded;
		}

		public bool Load(System.IO.Stream stream)
		{
			OnLoading();
			bool loaded = LoadInternal(stream);
			OnLoaded();
			return loaded;
		}
	}
}
