/*
 * Holds a clip's metadata as an ordered list of named entries, each with a name, a value type and
 * a value, plus a clip-wide language. The entries are read from and written to an XML metadata
 * node, and every read, write and consistency check passes through MetadataToConstraints. That
 * method decides, for each output type, which entries are allowed and how long their values may
 * be. Ratings are kept in memory as text and converted to and from each format's stored form only
 * at the XML boundary. EN2CN and CN2EN map the predefined entry names to fixed Chinese labels and
 * back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Xml;

namespace JobFile
{
	/// <summary>
	/// Stores info about the clip (Title, Author, Copyright),
	/// Supports adding and removing new fields (Name, Type and Value) too.
	/// </summary>
	public class ClipInfo
	{
		/// <summary>
		/// Predefined string entries in the <Entry Name = ... />.
		/// </summary>
		public const string TITLE = "Title";
		public const string AUTHOR = "Author";
		public const string COPYRIGHT = "Copyright";
		public const string KEYWORDS = "Keywords";
		public const string DESCRIPTION = "Description";
		public const string RATING = "Rating";
		public const string RATING_ENTITY = "Rating Entity";
		public const string RATING_DESCRIPTION = "Rating Description";

		/// <summary>
		/// Entries in insertion order; lookups by name match the first entry with that name, and
		/// Clear swaps in a new empty list rather than emptying the old one.
		/// </summary>
		public List<ClipInfoEntry> _Contents;

		/// <summary>
		/// Names outside the predefined set are returned unchanged, so custom entry names pass
		/// through both directions untouched.
		/// </summary>
		public static string EN2CN(string en)
		{
			switch (en)
			{
				case TITLE:
					return "标题";
				case AUTHOR:
					return "作者";
				case COPYRIGHT:
					return "版权";
				case KEYWORDS:
					return "关键词";
				case DESCRIPTION:
					return "注释";
				case RATING:
					return "内容分级";
				case RATING_ENTITY:
					return "分级机构";
				case RATING_DESCRIPTION:
					return "分级描述";
				default:
					return en;
			}
		}

		public static string CN2EN(string cn)
		{
			switch (cn)
			{
				case "标题":
					return TITLE;
				case "作者":
					return AUTHOR;
				case "版权":
					return COPYRIGHT;
				case "关键词":
					return KEYWORDS;
				case "注释":
					return DESCRIPTION;
				case "内容分级":
					return RATING;
				case "分级机构":
					return RATING_ENTITY;
				case "分级描述":
					return RATING_DESCRIPTION;
				default:
					return cn;
			}
		}
		/// <summary>
		/// Empty means no language; SerializeToTree writes the Language attribute only when this is
		/// non-empty.
		/// </summary>
		public string Language = "";

		/// <summary>
		/// Standard RA rating:
		/// </summary>

		public static string[] RatingEntities =
			{
				"MPAA",
				"BBFC",
				"OLFC",
			};

		/// <summary>
		/// For RA output the job file stores a rating as this array's index in decimal, so the
		/// order of the entries is significant: "0" is "No Rating" and "3" is "Younger Teens".
		/// </summary>
		public static string[] RARatingCodes =
			{
				"No Rating",
				"All Ages",
				"Older Children",
				"Younger Teens",
				"Older Teens (15 & up)",
				"Adult Supervision Recommended",
				"Adults Only ",
			};

		/// <summary>
		/// Standard 3gpp rating:
		/// </summary>

		public static string[] ThreeGPPRatingCodes =
			{
				"G",
				"PG",
				"PG13",
				"R",
				"NC17",
			};

		/// <summary>
		/// Starts with an empty entry list so the lookups below never see a null list.
		/// </summary>
		public ClipInfo()
		{
			Clear();
		}

		/// <summary>
		/// Linear, case-sensitive scan that returns the index of the first entry with this name, or
		/// -1.
		/// </summary>
		private int _Find(string name)
		{
			for (int i = 0; i < _Contents.Count; i++)
			{
				if (_Contents[i].Name == name)
					return i;
			}
			return -1;
		}

		public bool FindEntry(string name, out ClipInfoEntry entry)
		{
			int idx = _Find(name);
			if (idx == -1)
			{
				entry = null;
				return false;
			}
			entry = _Contents[idx];
			return true;
		}

		public bool RemoveEntry(string name)
		{
			int idx = _Find(name);
			if (idx == -1)
				return false;
			_Contents.RemoveAt(idx);
			return true;
		}

		public bool Contains(string name)
		{
			return (_Find(name) != -1);
		}

		public void Clear()
		{
			this._Contents = new List<ClipInfoEntry>();
		}

		/// <summary>
		/// Reruns the MAY_USE constraints on every entry: surviving values are replaced with their
		/// possibly trimmed form, and rejected ones are removed. Names are collected first and
		/// removed after the loop, because removing from _Contents inside the foreach would throw.
		/// </summary>
		public void ConsistencyCheck(Output.OutputTypeEnum outputType)
		{
			List<string> removeList = new List<string>();
			foreach (ClipInfoEntry entry in _Contents)
			{
				entry.Value = MetadataToConstraints(outputType, entry.Name, entry.Value, MetadataConstraintCheckType.MAY_USE);
				if (entry.Value == null)
					removeList.Add(entry.Name);
			}

			foreach (string name in removeList)
				RemoveEntry(name);
		}

		/// <summary>
		/// Accepts only a plain non-negative decimal index (NumberStyles.None rejects signs and
		/// spaces) within the RA table, so "2" gives "Older Children" while "7", "-1" or "abc" give
		/// null.
		/// </summary>
		public static string RARatingToText(string value)
		{
			int intValue = -1;
			if (int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out intValue))
			{
				if (intValue >= 0 && intValue < RARatingCodes.Length)
					return RARatingCodes[intValue];
			}
			return null;
		}

		//! Returns null if invalid.
		public static string TextToRARating(string rating)
		{
			// Case-insensitive reverse lookup, so "all ages" gives "1".
			for (int i = 0; i < RARatingCodes.Length; i++)
			{
				if (RARatingCodes[i].ToLowerInvariant() == rating.ToLowerInvariant())
					return i.ToString(CultureInfo.InvariantCulture);
			}
			return null;
		}

		public static string ThreeGPPRatingToText(string value)
		{
			// Validates against the 3GPP codes case-insensitively but returns the input exactly as
			// given, so "pg13" comes back as "pg13", not "PG13".
			for (int i = 0; i < ThreeGPPRatingCodes.Length; i++)
			{
				if (ThreeGPPRatingCodes[i].ToLowerInvariant() == value.ToLowerInvariant())
					return value;
			}
			return null;
		}

		//! Returns null if invalid.
		public static string TextToThreeGPPRating(string rating)
		{
			return ThreeGPPRatingToText(rating);
		}

		/// <summary>
		/// Same shape as ThreeGPPRatingToText: a case-insensitive membership test that echoes the
		/// input or returns null.
		/// </summary>
		public static string RatingEntityToText(string value)
		{
			for (int i = 0; i < RatingEntities.Length; i++)
			{
				if (RatingEntities[i].ToLowerInvariant() == value.ToLowerInvariant())
					return value;
			}
			return null;
		}

		//! Returns null if invalid.
		public static string TextToRatingEntity(string text)
		{
			return RatingEntityToText(text);
		}

		// Returns the list of valid metadata names for a given output type.
		public static List<string> GetValidMetadataNames(Output.OutputTypeEnum outputType)
		{
			// Output types without a case here, UNKNOWN for example, get an empty list.
			List<string> entryNames = new List<string>();

			switch (outputType)
			{
				case Output.OutputTypeEnum.MP3:
					entryNames.Add(TITLE);
					entryNames.Add(AUTHOR);
					break;

				case Output.OutputTypeEnum.RA_RV:
					entryNames.Add(TITLE);
					entryNames.Add(AUTHOR);
					entryNames.Add(RATING);
					entryNames.Add(KEYWORDS);
					entryNames.Add(DESCRIPTION);
					entryNames.Add(COPYRIGHT);
					break;
				case Output.OutputTypeEnum.THREEGPP_R5:
					entryNames.Add(TITLE);
					entryNames.Add(AUTHOR);
					entryNames.Add(COPYRIGHT);
					break;
				case Output.OutputTypeEnum.MP4:
					entryNames.Add(TITLE);
					entryNames.Add(AUTHOR);
					entryNames.Add(COPYRIGHT);
					break;
				case Output.OutputTypeEnum.THREEGPP_R6:
					entryNames.Add(TITLE);
					entryNames.Add(AUTHOR);
					entryNames.Add(COPYRIGHT);
					entryNames.Add(KEYWORDS);
					entryNames.Add(DESCRIPTION);
					entryNames.Add(RATING);
					entryNames.Add(RATING_ENTITY);
					entryNames.Add(RATING_DESCRIPTION);
					break;
				case Output.OutputTypeEnum.ISMA1:
				case Output.OutputTypeEnum.ISMA2:
					entryNames.Add(TITLE);
					entryNames.Add(AUTHOR);
					entryNames.Add(COPYRIGHT);
					break;
			}

			return entryNames;
		}

		/// <summary>
		/// Cuts to the first length characters; shorter strings are returned as they are.
		/// </summary>
		private static string TrimToLength(string s, int length)
		{
			if (s.Length > length)
				return s.Substring(0, length);
			return s;
		}

		//! If value or entityName is not acceptable, return null.
		//! Else return the possibly trimmed value.

		public enum MetadataConstraintCheckType
		{
			MAY_USE,
			MAY_IMPORT,
		}

		/// <summary>
		/// A null result means the entry is not allowed; otherwise the value is returned, possibly
		/// trimmed. UNKNOWN output skips every check. Predefined names are first checked against
		/// the output type and for empty values, and ratings must parse in that format's scheme.
		/// They are then trimmed to a length limit, while names outside the predefined set return
		/// before any trimming.
		/// </summary>
		public static string MetadataToConstraints(Output.OutputTypeEnum outputType, string name, string value, MetadataConstraintCheckType constraintCheck)
		{
			if (outputType == Output.OutputTypeEnum.UNKNOWN)
			{
				return value;
			}

			switch (name)
			{
				case TITLE:
					if (value == "") return null;
					break;
				case AUTHOR:
					if (value == "") return null;
					break;
				case COPYRIGHT:
					if (outputType == Output.OutputTypeEnum.MP3) return null;
					if (value == "") return null;
					break;
				case KEYWORDS:
					if (outputType == Output.OutputTypeEnum.MP3 || outputType == Output.OutputTypeEnum.THREEGPP_R5)
						return null;
					if (value == "") return null;
					break;
				case DESCRIPTION:
					if (outputType == Output.OutputTypeEnum.MP3 || outputType == Output.OutputTypeEnum.THREEGPP_R5)
						return null;
					if (value == "") return null;
					break;
				case RATING:
					switch (outputType)
					{
						case Output.OutputTypeEnum.RA_RV:
							{
								if (TextToRARating(value) == null)
									return null;
								break;
							}
						case Output.OutputTypeEnum.THREEGPP_R6:
							{
								if (TextToThreeGPPRating(value) == null)
									return null;
								break;
							}
						default:
							return null;
					}
					break;
				case RATING_ENTITY:
					if (outputType != Output.OutputTypeEnum.THREEGPP_R6)
						return null;
					if (TextToRatingEntity(value) == null)
						return null;
					break;
				case RATING_DESCRIPTION:
					if (outputType != Output.OutputTypeEnum.THREEGPP_R6)
						return null;
					if (value == "") return null;
					break;
				default:
					// Unknown names are kept as they are unless this is an import check and the
					// program-wide flag is set, in which case they are dropped.
					if (constraintCheck == MetadataConstraintCheckType.MAY_IMPORT && lannera.Program.NewGlobalMetadataBehaviour)
						return null;
					return value;
			}

			int max = 4095;
			if (name == TITLE
				|| name == AUTHOR
				|| name == COPYRIGHT
				|| name == KEYWORDS)
				max = 255;

			return TrimToLength(value, max);
		}

		public static bool IsCompatibleMetadata(Output.OutputTypeEnum outputType, string name, string value)
		{
			return MetadataToConstraints(outputType, name, value, MetadataConstraintCheckType.MAY_USE) != null;
		}

		public static bool IsCompatibleMetadataForImport(Output.OutputTypeEnum outputType, string name, string value)
		{
			return MetadataToConstraints(outputType, name, value, MetadataConstraintCheckType.MAY_USE) != null;
		}

		/// <summary>
		/// Replaces all current entries with the Entry children of metadataNode. The rating is
		/// converted from its stored form to text before the constraint check, so an RA value of
		/// "9" becomes null and that entry is skipped. The result is always true in this code.
		/// </summary>
		public bool DeserializeFromTree(Output.OutputTypeEnum outputType, XmlNode metadataNode)
		{
			this.Clear();
			Language = metadataNode.GetAttributeString("", "Language", "");
			foreach (XmlNode childNode in metadataNode.GetMatchingChildren("Entry"))
			{
				string name = childNode.GetAttributeString("", "Name", "");
				string type = childNode.GetAttributeString("", "Type", "");
				string value = childNode.GetString("", "");

				// The RA and 3GPP rating format is goofy, deal with it:
				if (name == RATING)
				{
					switch (outputType)
					{
						case Output.OutputTypeEnum.RA_RV:
							value = RARatingToText(value);
							break;
						case Output.OutputTypeEnum.THREEGPP_R6:
							value = ThreeGPPRatingToText(value);
							break;
						default:
							break;
					}

				}

				// Only a value that survived rating conversion is checked; a null here means the
				// entry is dropped.
				if (value != null)
					value = MetadataToConstraints(outputType, name, value, MetadataConstraintCheckType.MAY_USE);

				if (value != null)
					_Contents.Add(new ClipInfoEntry(name, type, value));
			}
			// Checks the full set once more after loading, with the same MAY_USE rules used on
			// save.
			ConsistencyCheck(outputType);
			return true;
		}

		/// <summary>
		/// Builds one Entry node with Name and Type attributes and the value as its text.
		/// </summary>
		private void CreateEntry(XmlNode metadataNode, string key, string type, string value)
		{
			XmlNode newChildNode = metadataNode.CreateNode("Entry");
			newChildNode.SetAttributeString("", "Name", key);
			newChildNode.SetAttributeString("", "Type", type);
			newChildNode.SetString("", value);
		}

		/// <summary>
		/// Prunes and trims the entries for outputType first, then rebuilds metadataNode's children
		/// from scratch, so entries removed in memory also disappear from the XML.
		/// </summary>
		public void SerializeToTree(Output.OutputTypeEnum outputType, XmlNode metadataNode)
		{
			ConsistencyCheck(outputType);

			metadataNode.RemoveChildren();

			if (Language != "")
			{
				metadataNode.SetAttributeString("", "Language", Language);
			}
			foreach (ClipInfoEntry entry in _Contents)
			{
				// The stored ValueType is kept for custom entries, but the switch below forces
				// "string" for every predefined name.
				string name = entry.Name;
				string typeValue = entry.ValueType;
				string value = entry.Value;

				// The predefined entries are strings, anything else you are
				// on your own.
				switch (name)
				{
					case TITLE:
					case AUTHOR:
					case COPYRIGHT:
					case KEYWORDS:
					case DESCRIPTION:
					case RATING:
					case RATING_ENTITY:
					case RATING_DESCRIPTION:
						typeValue = "string";
						break;
				}

				// Check the constraints again, for good measure.
				if (IsCompatibleMetadata(outputType, name, value))
				{
					// Ratings are converted back to the stored form, for example "Older Teens (15
					// & up)" to "4" for RA. For other output types IsCompatibleMetadata has
					// already rejected the rating, so no rating node is written.
					switch (name)
					{
						case RATING:
							switch (outputType)
							{
								case Output.OutputTypeEnum.RA_RV:
									value = TextToRARating(value);
									CreateEntry(metadataNode, name, typeValue, value);
									break;
								case Output.OutputTypeEnum.THREEGPP_R6:
									value = TextToThreeGPPRating(value);
									CreateEntry(metadataNode, name, typeValue, value);
									break;
							}
							break;
						default:
							CreateEntry(metadataNode, name, typeValue, value);
							break;
					}
				}
			}
		}

		public List<string> GetEntryNames()
		{
			List<string> names = new List<string>();
			foreach (ClipInfoEntry entry in _Contents)
			{
				names.Add(entry.Name);
			}
			return names;
		}

		/// <summary>
		/// Adds a new entry or replaces the value of the first entry with this name. A null or
		/// empty language leaves Language as it was, and a null or empty type defaults to "string".
		/// </summary>
		public void SetEntry(string name, string valueType, string value, string language)
		{
			if (language != null && language != "")
			{
				this.Language = language;
			}
			int idx = _Find(name);
			if (valueType == null || valueType == "")
			{
				valueType = "string";
			}
			if (idx == -1)
			{
				_Contents.Add(new ClipInfoEntry(name, valueType, value));
			}
			else
			{
				// On update the existing entry's ValueType is kept and the valueType argument is
				// ignored; the entry object is replaced rather than mutated.
				_Contents[idx] = new ClipInfoEntry(name, _Contents[idx].ValueType, value);
			}
		}

		public void SetEntry(string name, string value, string language)
		{
			SetEntry(name, null, value, language);
		}

		/// <summary>
		/// A missing entry and an entry with an empty value both return "", so use Contains or
		/// FindEntry to tell them apart.
		/// </summary>
		public string GetEntry(string name)
		{
			int idx = _Find(name);
			if (idx == -1)
				return "";
			return _Contents[idx].Value;
		}
	}
}
