using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.UI.Common.Resources.Text;


namespace mibeDex.DataCompare.UI.Common.DataOptions
{
	/// <summary>
	/// Carries the description text of one option.
	/// </summary>
	public sealed class DataOptionDescriptionEventArgs : EventArgs
	{
		private string description;

		public DataOptionDescriptionEventArgs(string description)
		{
			this.description = description;
		}

		public string Description
		{
			get
			{
				return description;
			}
		}
	}

	public abstract class DataOptionManager
	{
		private const string RESOURCE_NAME = "mibeDex.DataCompare.UI.Common.Resources.Xml.SharedDataOptions.xml";

		private const string CHECK_BOX_OPTION_CONTROL_TYPE = "DataOptionCheckBox";
		private const string FOREING_KEY_ACTION_CONTROL_TYPE = "ForeingKeyDataOptionUserControl";
		private const string TRANSACTIONAL_OPTION_CONTROL_TYPE = "TransactionDataOptionUserControl";
		private const string LOG_EXECUTION_OPTION_CONTROL_TYPE = "LogExecutionDataOptionUserControl";
		private const string ROUND_OPTION_CONTROL_TYPE = "RoundingDataOptionUserControl";
		protected const string DIVIDER_CONTROL_TYPE = "DataOptionDividerLabel";

		private const string OPTION_XML_ELEMENT = "option";
		private const string NAME_XML_ELEMENT = "name";
		private const string PROPERTY_NAME_XML_ELEMENT = "property";
		private const string DESCRIPTION_XML_ELEMENT = "description";
		private const string OPTION_CONTROL_TYPE_XML_ELEMENT = "optionControlType";
		private const string REMARKS_XML_ELEMENT = "remarks";
		private const string OPTION_TYPE_XML_ELEMENT = "optionType";
		private const string INDEX_XML_ELEMENT = "index";

		protected DataCompareOptions options;
		protected List<DataOptionDescriptor> sharedOptionDescriptors;
		protected List<DataOptionDescriptor> customOptionDescriptors;
		protected List<IDataOptionControl> comparisonOptionControls;
		protected List<IDataOptionControl> scriptingOptionControls;


		/// <summary>
		/// Init runs from the constructor, before a derived constructor body, so an override must
		/// not rely on fields a subclass sets there.
		/// </summary>
		protected DataOptionManager(DataCompareOptions options)
		{
			this.options = options;

			Init();
		}


		protected abstract Stream GetCustomOptionsResourceStream();
		protected abstract IDataOptionControl CreateCustomOptionType(string typeName);
		protected abstract void ResetOptionsToDefault();
		public abstract string SerializeOptionsToString();


		private Stream GetSharedOptionsResourceStream()
		{
			return Assembly.GetExecutingAssembly().GetManifestResourceStream(RESOURCE_NAME);
		}

		/// <summary>
		/// Maps a control type name from the XML to a new control. Returns null for any other name,
		/// which lets the same descriptor list be handled by the custom factory's names instead.
		/// </summary>
		private IDataOptionControl CreateSharedOptionType(string typeName)
		{
			if(StringHelper.Compare(typeName, CHECK_BOX_OPTION_CONTROL_TYPE) == 0)
			{
				return new DataOptionCheckBox();
			}
			if(StringHelper.Compare(typeName, FOREING_KEY_ACTION_CONTROL_TYPE) == 0)
			{
				return new ForeingKeyDataOptionUserControl();
			}
			if(StringHelper.Compare(typeName, TRANSACTIONAL_OPTION_CONTROL_TYPE) == 0)
			{
				return new TransactionDataOptionUserControl();
			}
			if(StringHelper.Compare(typeName, LOG_EXECUTION_OPTION_CONTROL_TYPE) == 0)
			{
				return new LogExecutionDataOptionUserControl();
			}
			if(StringHelper.Compare(typeName, ROUND_OPTION_CONTROL_TYPE) == 0)
			{
				return new RoundingDataOptionUserControl();
			}
			if(StringHelper.Compare(typeName, DIVIDER_CONTROL_TYPE) == 0)
			{
				return new DataOptionDividerLabel();
			}
			return null;
		}

		private void ReadOptionDescriptors(Stream resourceStream, List<DataOptionDescriptor> optionDescriptors)
		{
			XmlReaderSettings xmlSettings = new XmlReaderSettings();
			xmlSettings.IgnoreWhitespace = true;

            using (XmlReader xmlReader = XmlReader.Create(resourceStream, xmlSettings))
			{
				DataOptionDescriptor descriptor = null;
				while(xmlReader.Read())
				{
					// Empty elements are skipped, so a self-closing field such as an empty remarks
					// element keeps the descriptor's default value instead of being read as an
					// empty string.
					if(xmlReader.IsStartElement() && !xmlReader.IsEmptyElement)
					{
						if(StringHelper.Compare(xmlReader.Name, OPTION_XML_ELEMENT) == 0)
						{
							// A descriptor is only stored when the next option element starts, so
							// each option's fields must come after its own opening option tag. A
							// field before the first option element dereferences a null
							// descriptor.
							if(descriptor != null)
							{
								optionDescriptors.Add(descriptor);
							}
							descriptor = new DataOptionDescriptor();
						}
						else if(StringHelper.Compare(xmlReader.Name, NAME_XML_ELEMENT) == 0)
						{
							descriptor.Name = xmlReader.ReadString();
						}
						else if(StringHelper.Compare(xmlReader.Name, PROPERTY_NAME_XML_ELEMENT) == 0)
						{
							descriptor.PropertyName = xmlReader.ReadString();
						}
						else if(StringHelper.Compare(xmlReader.Name, DESCRIPTION_XML_ELEMENT) == 0)
						{
							descriptor.Description = xmlReader.ReadString();
						}
						else if(StringHelper.Compare(xmlReader.Name, OPTION_CONTROL_TYPE_XML_ELEMENT) == 0)
						{
							descriptor.OptionControlType = xmlReader.ReadString();
						}
						else if(StringHelper.Compare(xmlReader.Name, REMARKS_XML_ELEMENT) == 0)
						{
							descriptor.Remarks = xmlReader.ReadString();
						}
						else if(StringHelper.Compare(xmlReader.Name, OPTION_TYPE_XML_ELEMENT) == 0)
						{
							// Only the text "1" marks a comparison option; any other value,
							// including a missing or mistyped one, files the option under
							// scripting.
							descriptor.OptionCategory = (xmlReader.ReadString() == "1") ? DataOptionDescriptor.OptionCategoryEnum.ComparisonOption : DataOptionDescriptor.OptionCategoryEnum.ScriptingOption;
						}
						else if(StringHelper.Compare(xmlReader.Name, INDEX_XML_ELEMENT) == 0)
						{
							// int.Parse throws on a non-numeric index; the caller wraps that in
							// OperationException and the shared or custom descriptor list is left
							// empty.
							descriptor.Index = int.Parse(xmlReader.ReadString());
						}
					}
				}
				// Adds the last descriptor, which no following option element flushed. If the
				// stream held no option element this adds null, and InitOptionControls would then
				// throw on it.
				optionDescriptors.Add(descriptor);
			}
		}


		public List<IDataOptionControl> ComparisonOptionControls
		{
			get
			{
				return comparisonOptionControls;
			}
		}

		public List<IDataOptionControl> ScriptingOptionControls
		{
			get
			{
				return scriptingOptionControls;
			}
		}


		private void SortOptionControls()
		{
			comparisonOptionControls.Sort(new DataOptionControlComparer());
			scriptingOptionControls.Sort(new DataOptionControlComparer());
		}

		private void InitOptionControls(List<DataOptionDescriptor> optionDescriptors, CreateOptionTypeDelegate optionTypeDelegate)
		{
			IDataOptionControl optionControl;
			foreach(DataOptionDescriptor optionDescriptor in optionDescriptors)
			{
				optionControl = optionTypeDelegate(optionDescriptor.OptionControlType);
				
				if(optionControl != null)
				{
					optionControl.Descriptor = optionDescriptor;
					// The control takes its value from the current options as soon as it is
					// created, so the screen opens showing the options it was built with.
					optionControl.ReadFromOptions(options);
					
					if(optionDescriptor.OptionCategory == DataOptionDescriptor.OptionCategoryEnum.ComparisonOption)
					{
						comparisonOptionControls.Add(optionControl);
					}
					else
					{
						scriptingOptionControls.Add(optionControl);
					}
				}
			}
		}

		protected virtual void Init()
		{
			sharedOptionDescriptors = new List<DataOptionDescriptor>();
		    customOptionDescriptors = new List<DataOptionDescriptor>();

            comparisonOptionControls = new List<IDataOptionControl>();
            scriptingOptionControls = new List<IDataOptionControl>();
		}

		private void LoadSharedOptionDescriptors()
		{
			Stream resourceStream = null;
			try
			{
				sharedOptionDescriptors = new List<DataOptionDescriptor>();
				resourceStream = GetSharedOptionsResourceStream();
				ReadOptionDescriptors(resourceStream, sharedOptionDescriptors);
			}
			catch(Exception e)
			{
				sharedOptionDescriptors = new List<DataOptionDescriptor>();
				throw new OperationException(TextResource.DATA_OPTIONS_FAILED, e);
			}
			finally
			{
                if (resourceStream != null)
                {
                    resourceStream.Close();
                }
				resourceStream = null;
			}
		}

		private void LoadCustomOptionDescriptors()
		{
			Stream resourceStream = null;
			try
			{
				customOptionDescriptors = new List<DataOptionDescriptor>();
				resourceStream = GetCustomOptionsResourceStream();
				// A subclass may return null when it has no custom options; the custom list then
				// stays empty.
				if(resourceStream != null)
				{
					ReadOptionDescriptors(resourceStream, customOptionDescriptors);
				}
			}
			catch(Exception e)
			{
				customOptionDescriptors = new List<DataOptionDescriptor>();
				throw new OperationException(TextResource.DATA_OPTIONS_FAILED, e);
			}
			finally
			{
                if (resourceStream != null)
                {
                    resourceStream.Close();
                }
				resourceStream = null;
			}
		}

		private void InitOptionControls()
		{
			try
			{
				//reset option controls
				comparisonOptionControls = new List<IDataOptionControl>();
				scriptingOptionControls = new List<IDataOptionControl>();

				// Shared controls are created before custom ones; a descriptor whose control type
				// neither factory recognises gets no control and is silently dropped.
				InitOptionControls(sharedOptionDescriptors, CreateSharedOptionType);
				InitOptionControls(customOptionDescriptors, CreateCustomOptionType);
			}
			catch(Exception e)
			{
				throw new OperationException(TextResource.DATA_OPTIONS_FAILED, e);
			}
		}

		/// <summary>
		/// Order matters here. Both descriptor lists must be loaded before controls are built from
		/// them, and sorting runs only after shared and custom controls sit in the same lists.
		/// </summary>
		public void LoadOptions()
		{
			Init();
			LoadSharedOptionDescriptors();
			LoadCustomOptionDescriptors();
			InitOptionControls();
            SortOptionControls();
		}

		/// <summary>
		/// Stops at the first invalid entry and shows only that one warning, so the user fixes one
		/// problem at a time.
		/// </summary>
		private bool ValidateOptions(List<IDataOptionControl> optionControls)
		{
			string errorMessage;
			foreach(IDataOptionControl control in optionControls)
			{
				if(!control.ValidateEntry(out errorMessage))
				{
                    DialogHelper.ShowWarningDialog(errorMessage);
					return false;
				}
			}
			return true;
		}

		public bool ValidateOptions()
		{
			// Comparison controls are checked before scripting controls, so their errors are
			// reported first.
			if(!ValidateOptions(comparisonOptionControls))
			{
				return false;
			}

			if(!ValidateOptions(scriptingOptionControls))
			{
				return false;
			}
			return true;
		}

		private void WriteToDataOptions(List<IDataOptionControl> optionControls)
		{
			foreach(IDataOptionControl control in optionControls)
			{
				control.WriteToOptions(options);
			}
		}

		private void ReadFromDataOptions(List<IDataOptionControl> optionControls)
		{
			foreach(IDataOptionControl control in optionControls)
			{
				control.ReadFromOptions(options);
			}
		}

		public void UpdateOptions()
		{
			WriteToDataOptions(comparisonOptionControls);
			WriteToDataOptions(scriptingOptionControls);
		}

		/// <summary>
		/// The defaults are written into the options object first and then pulled into the existing
		/// controls; reading the controls first would show the old values.
		/// </summary>
		public void ResetToDefaults()
		{
            //set the default data options
			ResetOptionsToDefault();

            //set the options in the descriptors
            ReadFromDataOptions(comparisonOptionControls);
            ReadFromDataOptions(scriptingOptionControls);
		}

        /// <summary>
        /// Replaces all four lists with empty ones; the controls have to be rebuilt with
        /// LoadOptions before they are used again.
        /// </summary>
        public void PurgeCollections()
        {
            Init();
        }

		/// <summary>
		/// Produces fifteen comma-separated fields in fixed positions. Positions 7, 10 and 11 hold
		/// a flag and a value joined by '|', for example rounding on with precision 2 gives "1|2".
		/// The last field has no trailing comma. Adding or reordering fields breaks
		/// CreateBaseOptionsFromString and any string already stored.
		/// </summary>
		protected static string ConvertBaseOptionsToString(DataCompareOptions dataOptions)
		{
			System.Text.StringBuilder parameterString = new System.Text.StringBuilder();
			parameterString.Append((dataOptions.IgnoreCharCase) ? "1," : "0,"); //0
			parameterString.Append((dataOptions.ReportEqualRows) ? "1," : "0,"); //1
			parameterString.Append((dataOptions.SynchronizeDifferentRows) ? "1," : "0,"); //2
			parameterString.Append((dataOptions.SynchronizeLeftRows) ? "1," : "0,"); //3
			parameterString.Append((dataOptions.SynchronizeRightRows) ? "1," : "0,"); //4
			parameterString.Append((dataOptions.GenerateDetailedLog) ? "1," : "0,"); //5
			parameterString.Append((dataOptions.TrimSpaces) ? "1," : "0,"); //6
			parameterString.AppendFormat("{0}|{1},", (dataOptions.RoundApproximateNumber) ? "1" : "0", dataOptions.RoundPrecision.ToString()); //7
			parameterString.Append((dataOptions.CompareTables) ? "1," : "0,"); //8
			parameterString.Append((dataOptions.CompareViews) ? "1," : "0,"); //9
			parameterString.AppendFormat("{0}|{1},", (dataOptions.GenerateTransactionalScript) ? "1" : "0", dataOptions.TransactionSize.ToString()); //10
			// The log file path is written as is, so a comma or '|' in it shifts or splits the
			// fields when the string is read back.
			parameterString.AppendFormat("{0}|{1},", (dataOptions.LogScriptExecution) ? "1" : "0", dataOptions.ScriptExecutionLogFile); //11
			parameterString.Append((dataOptions.PerformDependencyAnalysis) ? "1," : "0,"); //12
			parameterString.Append((dataOptions.DisableTriggers) ? "1," : "0,"); //13
			parameterString.Append(((byte)dataOptions.ForeignKeyAction).ToString()); //14
			return parameterString.ToString();
		}
        
		/// <summary>
		/// Rebuilds options from the comma-split string made by ConvertBaseOptionsToString, reading
		/// positions 0 to 14 in the same order. Fewer than 15 parts leaves every option untouched.
		/// A parse failure part way through is swallowed, so options before the failing position
		/// keep their new values and later ones keep their old values.
		/// </summary>
		protected static void CreateBaseOptionsFromString(DataCompareOptions dataOptions, string[] optionParts)
		{
			int index = 0;
            if (optionParts.Length < 15)
            {
                return;
            }
			try
			{
				dataOptions.IgnoreCharCase = (optionParts[index++] == "1"); //0
				dataOptions.ReportEqualRows = (optionParts[index++] == "1"); //1
				dataOptions.SynchronizeDifferentRows = (optionParts[index++] == "1"); //2
				dataOptions.SynchronizeLeftRows = (optionParts[index++] == "1"); //3
				dataOptions.SynchronizeRightRows = (optionParts[index++] == "1"); //4
				dataOptions.GenerateDetailedLog = (optionParts[index++] == "1"); //5
				dataOptions.TrimSpaces = (optionParts[index++] == "1"); //6
				string[] result;
				result = optionParts[index++].Split('|');
				// A malformed pair is skipped and the paired options keep their current values,
				// while the index has already moved on, so the later positions still line up.
				if(result != null && result.Length == 2)
				{
					dataOptions.RoundApproximateNumber = (result[0] == "1");
					dataOptions.RoundPrecision = int.Parse(result[1]);
				}
				dataOptions.CompareTables = (optionParts[index++] == "1"); //8
				dataOptions.CompareViews = (optionParts[index++] == "1"); //9
				result = optionParts[index++].Split('|');
				if(result != null && result.Length == 2)
				{
					dataOptions.GenerateTransactionalScript = (result[0] == "1");
					dataOptions.TransactionSize = int.Parse(result[1]);
				}
				result = optionParts[index++].Split('|');
				if(result != null && result.Length == 2)
				{
					dataOptions.LogScriptExecution = (result[0] == "1");
					dataOptions.ScriptExecutionLogFile = result[1];
				}
				dataOptions.PerformDependencyAnalysis = (optionParts[index++] == "1"); //12
				dataOptions.DisableTriggers = (optionParts[index++] == "1"); //13
				// The last field is read without index++ because nothing follows it.
				dataOptions.ForeignKeyAction = (ForeignKeyDataActionEnum)byte.Parse(optionParts[index]); //14
			}
			catch(Exception)
			{
			}
		}

		//delegates
		private delegate IDataOptionControl CreateOptionTypeDelegate(string typeName);
	}
}
