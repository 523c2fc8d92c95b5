using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component.Data
{
	/// <summary>
	/// An immutable metadata definition. Every value is fixed at construction.
	/// </summary>
	[DataContract]
	[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class ComponentMetadataDefinitionDto
	{
		/// <summary>
		/// The dataType and maxlen parameters land in DataType and MaxLen. Keep the names in step if
		/// deserialization goes through this constructor.
		/// </summary>
		public ComponentMetadataDefinitionDto(string tag, string displayName, ComponentMetadataDataTypeDto dataType,
			int? maxlen, int readOnly, ComponentMetadataFlagsDto flags)
		{
			Tag = tag;
			DisplayName = displayName;
			DataType = dataType;
			MaxLen = maxlen;
			ReadOnly = readOnly;
			Flags = flags;
		}

		[DataMember]
		[JsonProperty]
		public string Tag { get; private set; }

		[DataMember]
		[JsonProperty]
		public string DisplayName { get; private set; }

		[DataMember]
		[JsonProperty]
		public ComponentMetadataDataTypeDto DataType { get; private set; }

		/// <summary>
		/// Nullable, so a definition can carry no length at all rather than zero.
		/// </summary>
		[DataMember]
		[JsonProperty]
		public int? MaxLen { get; private set; }

		/// <summary>
		/// An int, not a bool, so any integer value passes through unchanged.
		/// </summary>
		[DataMember]
		[JsonProperty]
		public int ReadOnly { get; private set; }

		[DataMember]
		[JsonProperty]
		public ComponentMetadataFlagsDto Flags { get; private set; }

	}
}
